/*
 * Builds the critics summary of one episode: it looks up series, season and episode by id and
 * positions, throwing at the first missing level, then merges evaluations per noter and hands them
 * to the base Build.
 */
using System.Linq;
using Common.Containers;
using Common.Core.Critics.Models;
using Common.Exceptions;
using Common.Providers._Series;
using NLog;
using Unity;

namespace Common.Core.Critics.Builders
{
    public class EpisodeCriticsSummaryResponseBuilder : CriticResponseBuilder, IEpisodeCriticsSummaryResponseBuilder
    {
        public EpisodeCriticsSummaryResponseBuilder(ILogger logger) : base(logger)
        {
        }

        public CriticsSummaryResponse Build(string seriesId, int seasonPosition, int episodePosition)
        {
            var serie = Container.Resolve<ISeriesProvider>().GetSeriesId(seriesId);
            if (serie == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            var season = serie.Seasons?.FirstOrDefault(a => a.Position == seasonPosition);
            if (season == null)
            {
                throw new SeasonNotExistException(seriesId, seasonPosition);
            }

            var episode = season.Episodes?.FirstOrDefault(a => a.Position == episodePosition);
            if (episode == null)
            {
                throw new EpisodeNotExistException(seriesId, seasonPosition, episodePosition);
            }

            // The merged list also folds in local and actor evaluations, but the test below checks
            // only the episode's own Critics, so when those are null the result is null whatever
            // else was merged.
            var critics = Container.Resolve<IUserEvaluatedItemsCompressor>().GetList(episode);

            return episode.Critics == null ? null : Build(critics);
        }
    }
}

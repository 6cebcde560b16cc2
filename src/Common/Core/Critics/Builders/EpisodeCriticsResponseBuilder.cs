/*
 * Returns the full critics of one episode, found by series id, season position and episode
 * position. Each level is looked up in turn, and a missing series, season or episode raises its
 * own exception before the work is handed to the full critics builder.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Critics.Models;
using Common.Exceptions;
using Common.Providers._Series;
using Evrifen.Service.Utilities;
using NLog;
using Unity;

namespace Common.Core.Critics.Builders
{
    public class EpisodeCriticsResponseBuilder : ResponsesBuilder, IEpisodeCriticsResponseBuilder
    {
        public EpisodeCriticsResponseBuilder(ILogger logger) : base(logger)
        {
        }

        public List<FullCriticResponse> Build(string seriesId, int seasonPosition, int episodePosition, int start, int offset)
        {
            // Only the id is validated; positions are matched as given, so an unknown or negative
            // position surfaces as the season or episode exception.
            if (seriesId.IsNullOrEmpty())
                throw new System.ArgumentNullException(nameof(seriesId));

            var series = Container.Resolve<ISeriesProvider>().GetSeriesId(seriesId);
            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }
            var season = series.Seasons?.FirstOrDefault(a => a.Position == seasonPosition);
            if (season == null)
            {
                throw new SeasonNotExistException(seriesId, seasonPosition);
            }
            var episode = season.Episodes?.FirstOrDefault(a => a.Position == episodePosition);
            if (episode == null)
            {
                throw new EpisodeNotExistException(seriesId, seasonPosition, episodePosition);
            }

            // GetLogger overrides the resolved builder's constructor parameter named logger, so it
            // logs through this instance's logger.
            return Container.Resolve<IFilmFullCriticsResponseBuilder>(GetLogger()).Build(episode, start, offset);
        }
    }
}

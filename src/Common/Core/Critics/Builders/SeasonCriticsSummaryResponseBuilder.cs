/*
 * Builds the critics summary of one season, throwing when the series or the season is missing, and
 * returning null when the season has no critics.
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
    public class SeasonCriticsSummaryResponseBuilder : CriticResponseBuilder, ISeasonCriticsSummaryResponseBuilder
    {
        public SeasonCriticsSummaryResponseBuilder(ILogger logger) : base(logger)
        {
        }

        public CriticsSummaryResponse Build(string seriesId, int seasonPosition)
        {
            var serie =Container.Resolve<ISeriesProvider>().GetSeriesId(seriesId);
            if (serie == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            var season = serie.Seasons?.FirstOrDefault(a => a.Position == seasonPosition);
            if (season == null)
            {
                throw new SeasonNotExistException(seriesId, seasonPosition);
            }
            
            // The season's own Critics go to Build directly, without the compressor merge that the
            // episode and movie summaries apply.
            return season.Critics == null ? null : Build(season.Critics);
        }
    }
}

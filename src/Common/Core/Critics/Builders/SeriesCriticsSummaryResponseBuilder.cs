/*
 * Builds the critics summary of a series, throwing when it is missing and returning null when it
 * has no critics.
 */
using Common.Containers;
using Common.Core.Critics.Models;
using Common.Exceptions;
using Common.Providers._Series;
using NLog;
using Unity;

namespace Common.Core.Critics.Builders
{
    public class SeriesCriticsSummaryResponseBuilder : CriticResponseBuilder, ISeriesCriticsSummaryResponseBuilder
    {
        public SeriesCriticsSummaryResponseBuilder(ILogger logger) : base(logger)
        {
        }

        public CriticsSummaryResponse Build(string seriesId)
        {
            var serie = Container.Resolve<ISeriesProvider>().GetSeriesId(seriesId);
            if (serie == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            // Like the season summary, this passes the series' own Critics straight to Build, with
            // no compressor merge.
            return serie.Critics == null ? null : Build(serie.Critics);
        }
    }
}

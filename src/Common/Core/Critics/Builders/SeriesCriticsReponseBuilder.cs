/*
 * Returns the critics of a whole series, validating the id, throwing when the series is not found,
 * and delegating the paging to the film critics builder.
 */
using System.Collections.Generic;
using Common.Containers;
using Common.Core.Critics.Models;
using Common.Exceptions;
using Common.Providers._Series;
using Evrifen.Service.Utilities;
using NLog;
using Unity;

namespace Common.Core.Critics.Builders
{
    public class SeriesCriticsReponseBuilder : ResponsesBuilder, ISeriesCriticsReponseBuilder
    {
        public SeriesCriticsReponseBuilder(ILogger logger) : base(logger)
        {
        }

        public List<FullCriticResponse> Build(string seriesId, int start, int offset)
        {
            if (seriesId.IsNullOrEmpty())
                throw new System.ArgumentNullException(nameof(seriesId));

            var series = Container.Resolve<ISeriesProvider>().GetSeriesId(seriesId);
            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            // The logger override makes the resolved builder log through this instance's logger.
            return Container.Resolve<IFilmCriticsResponseBuilder>(GetLogger()).Build(series, start, offset);
        }
    }
}

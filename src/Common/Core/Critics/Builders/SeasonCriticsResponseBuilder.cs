/*
 * Returns the critics of one season, found by series id and season position, throwing when the
 * series or the season is missing.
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
    public class SeasonCriticsResponseBuilder : ResponsesBuilder, ISeasonCriticsResponseBuilder
    {
        public SeasonCriticsResponseBuilder(ILogger logger) : base(logger)
        {
        }

        public List<FullCriticResponse> Build(string seriesId, int seasonPosition, int start, int offset)
        {
            if (seriesId.IsNullOrEmpty())
                throw new System.ArgumentNullException(nameof(seriesId));

            var series = Container.Resolve<ISeriesProvider>().GetSeriesId(seriesId);
            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }
            // Null Seasons and an unmatched position both leave season null and end in the season
            // exception.
            var season = series.Seasons?.FirstOrDefault(a => a.Position == seasonPosition);
            if (season == null)
            {
                throw new SeasonNotExistException(seriesId, seasonPosition);
            }

            // This uses IFilmCriticsResponseBuilder, not the full builder the episode and movie
            // lookups use, and passes the season itself.
            return Container.Resolve<IFilmCriticsResponseBuilder>(GetLogger()).Build(season, start, offset);
        }
    }
}

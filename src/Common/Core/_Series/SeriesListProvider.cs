/*
 * Returns one page of series for a classification. It keeps the classification's order and fills
 * missing photos with the empty poster image. The classification supplies the ordered series ids.
 * The page's ids are fetched from the series provider and then sorted by each id's position in the
 * full list.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Datas.CollectionFactories._Series;
using Common.Providers._Series;
using Common.Resources;
using Common.SharedObject.ESeries;
using Evrifen.Service.Utilities;
using NLog;
using Unity;

namespace Common.Core._Series
{
    public class SeriesListProvider : ISeriesListProvider
    {
        private readonly ILogger _logger;
        private readonly ISeriesClassificationProvider _seriesClassificationProvider;
        private readonly ISeriesProvider _seriesProvider;

        private SeriesListProvider()
        {
            var container = UnityContainerCommon.GetContainer();
            _seriesClassificationProvider = container.Resolve<ISeriesClassificationProvider>();
            _seriesProvider = container.Resolve<ISeriesProvider>();
        }

        public SeriesListProvider(ILogger logger) : this()
        {
            _logger = logger;
        }

        public List<Series> GetListSeries(SeriesClassificationType type, int start, int offset)
        {
            var classification = _seriesClassificationProvider.GetClassificationByType(type);
            // A missing classification or an empty id list is logged and returns an empty list,
            // not null.
            if (classification?.Series == null || !classification.Series.Any())
            {
                _logger.Error($"there is no series for type {type.ToString()}");
                return new List<Series>();
            }
            // offset acts as the page size, so start 20 and offset 10 take the 21st through 30th
            // ids. Ids the provider does not return are simply absent from the result.
            return _seriesProvider.GetSeriesListByIds(classification.Series.Skip(start).Take(offset).ToList()).OrderBy(a => classification.Series.IndexOf(a.Id)).Select(a =>
            {
                a.Photo = !Utility.IsNullOrEmpty(a.Photo) ? a.Photo : ImagesResources.MoviePosterEmpty;
                return a;
            }).ToList();
        }
    }
}

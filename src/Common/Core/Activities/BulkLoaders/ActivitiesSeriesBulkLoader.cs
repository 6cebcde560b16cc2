/*
 * Fetches the series for a batch of activities in a single provider call, then answers per-id
 * lookups from that list in memory.
 */
using Common.Containers;
using Common.Providers._Series;
using Common.SharedObject.ESeries;
using System.Collections.Generic;
using System.Linq;
using Unity;

namespace Common.Core.Activities.BulkLoaders
{
    public class ActivitiesSeriesBulkLoader : IActivitiesBulkLoader
    {
        private readonly ISeriesProvider _seriesProvider;
        private List<Series> _series;

        public ActivitiesSeriesBulkLoader()
        {
            _seriesProvider = UnityContainerCommon.GetContainer().Resolve<ISeriesProvider>();
        }

        public Models.ActivityEntityType Type
        {
            get { return Models.ActivityEntityType.Series; }
        }

        public IActivitiesBulkLoader Load(IEnumerable<string> seriesIds)
        {
            // Duplicate ids are removed before the call. Load must run before either lookup,
            // because _series stays null until then.
            _series = _seriesProvider.GetSeriesListByIds(seriesIds.Distinct());
            return this;
        }

        public IActivityEntityItem GetEntityItem(string entityId)
        {
            return _series.Find(a => a.Id == entityId);
        }

        public IEnumerable<IActivityEntityItem> GetEntityItems(IEnumerable<string> entities)
        {
            // The filter is deferred and runs when the caller enumerates; results keep the loaded
            // list's order, not the order of the requested ids.
            return _series.Where(a => entities.Any(b => a.Id == b));
        }
    }
}

/*
 * Keeps only activities implementing IActivitySeries and returns their SeriesId values with
 * duplicates removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Core.Activities.Extractors
{
    public class ActivitiesSeriesIdsExtractor : IActivitiesEntityIdsExtractor
    {
        public IEnumerable<string> GetEnityIds(IEnumerable<Datas.CollectionFactories.Activities.ActivityData> data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // ToList runs the query during the call, so later changes to data leave the result
            // untouched. Distinct uses default string equality, so ids differing only in case both
            // stay.
            return data.Where(a => a is Datas.CollectionFactories.Activities.IActivitySeries)
                .Cast<Datas.CollectionFactories.Activities.IActivitySeries>()
                .Select(item => item.SeriesId)
                .Distinct()
                .ToList();
        }
    }
}

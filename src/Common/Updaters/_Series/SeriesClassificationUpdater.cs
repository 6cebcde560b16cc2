/*
 * Rejects a null classification with ArgumentNullException, then hands it to the
 * SeriesClassification collection's Update on the shared MongoContext.Instance. Nothing is
 * returned or caught.
 */
using System;
using Common.Datas;
using Common.Datas.CollectionFactories._Series;

namespace Common.Updaters._Series
{
    public class SeriesClassificationUpdater : ISeriesClassificationUpdater
    {
        public void Update(SeriesClassification seriesClassification)
        {
            if (seriesClassification == null)
            {
                throw new ArgumentNullException(nameof(seriesClassification));
            }

            MongoContext.Instance.SeriesClassification.Update(seriesClassification);
        }
    }
}

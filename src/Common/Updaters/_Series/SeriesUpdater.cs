/*
 * Rejects a null series with ArgumentNullException, otherwise passes it to SeriesFactory.Update on
 * the shared MongoContext.Instance.
 */
using System;
using Common.Datas;
using Common.SharedObject.ESeries;

namespace Common.Updaters._Series
{
    public class SeriesUpdater : ISeriesUpdater
    {
        public void Update(Series series)
        {
            if (series == null)
            {
                throw new ArgumentNullException(nameof(series));
            }

            MongoContext.Instance.SeriesFactory.Update(series);
        }
    }
}

/*
 * Contract applying an update for a SeriesClassification record.
 */
using Common.Datas.CollectionFactories._Series;

namespace Common.Updaters._Series
{
    public interface ISeriesClassificationUpdater
    {
        void Update(SeriesClassification seriesClassification);
    }
}

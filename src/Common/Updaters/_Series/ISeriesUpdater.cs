/*
 * Contract applying an update for a Series object.
 */
using Common.SharedObject.ESeries;

namespace Common.Updaters._Series
{
    public interface ISeriesUpdater
    {
        void Update(Series series);
    }
}

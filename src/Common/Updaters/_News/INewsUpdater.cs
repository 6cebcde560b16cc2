/*
 * Contract applying an update for a News item.
 */
using Common.SharedObject.ENews;

namespace Common.Updaters._News
{
    public interface INewsUpdater
    {
        void Update(News news);
    }
}

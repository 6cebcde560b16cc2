/*
 * Contract applying an update for a UserTracking record.
 */
using Common.Datas.CollectionFactories.Users;

namespace Common.Updaters.Users
{
    public interface IUserTrackingUpdater
    {
        void Update(UserTracking user);
    }
}

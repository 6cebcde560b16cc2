/*
 * Fetches the UserTracking record for a user id.
 */
using Common.Datas.CollectionFactories.Users;
namespace Common.Providers.Users
{
    public interface IUserTrackingProvider
    {
        UserTracking GetUser(string userid);
    }
}

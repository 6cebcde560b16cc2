/*
 * Contract applying an update for a UserConversations user.
 */
using Common.SharedObject.Conversations;

namespace Common.Updaters.Users
{
    public interface IUserUpdater
    {
        void UpdateUser(UserConversations user);
    }
}

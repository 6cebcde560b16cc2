/*
 * Contract that creates an account from a UserConversations user object.
 */
using Common.SharedObject.Conversations;

namespace Common.Updaters.Accounts
{
    public interface IAccountBuilder
    {
        void CreateAccount(UserConversations user);
    }
}

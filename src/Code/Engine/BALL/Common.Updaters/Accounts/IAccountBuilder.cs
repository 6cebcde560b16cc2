using Common.SharedObject.Conversations;
using Common.SharedObject.Users;

namespace Common.Updaters.Accounts
{
    public interface IAccountBuilder
    {
        void CreateAccount(UserConversations user);
    }
}

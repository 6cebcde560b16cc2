/*
 * Creates a UserSubscribtions whose user and movie subscription sets are both new and empty.
 */
namespace Common.SharedObject.Conversations.Subscribtions
{
    public class UserSubscribtionsFactory : IUserSubscribtionsFactory
    {
        public UserSubscribtions Create()
        {
            return new UserSubscribtions
            {
                Users = new SubscribtionItems(),
                Movies = new SubscribtionItems()
            };
        }
    }
}

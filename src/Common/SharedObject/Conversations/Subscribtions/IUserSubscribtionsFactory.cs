/*
 * Creates a UserSubscribtions through a parameterless Create.
 */
namespace Common.SharedObject.Conversations.Subscribtions
{
    public interface IUserSubscribtionsFactory
    {
        UserSubscribtions Create();
    }
}

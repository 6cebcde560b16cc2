namespace Common.SharedObject.Conversations.Subscribtions
{
    public class UserSubscribtions
    {
    }
}

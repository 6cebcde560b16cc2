namespace Common.SharedObject.Conversations
{
    public class UserConversations
    {
    }
}

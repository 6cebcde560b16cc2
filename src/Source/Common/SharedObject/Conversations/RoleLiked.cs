namespace Common.SharedObject.Conversations
{
    public class RoleLiked
    {
    }
}

namespace Common.SharedObject.Conversations
{
    public class ElementBaseLiked
    {
    }
}

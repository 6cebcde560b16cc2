namespace Common.SharedObject.Conversations
{
    public class MovieLiked
    {
    }
}

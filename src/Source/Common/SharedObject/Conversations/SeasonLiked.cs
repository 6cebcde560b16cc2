namespace Common.SharedObject.Conversations
{
    public class SeasonLiked
    {
    }
}

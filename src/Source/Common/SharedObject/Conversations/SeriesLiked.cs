namespace Common.SharedObject.Conversations
{
    public class SeriesLiked
    {
    }
}

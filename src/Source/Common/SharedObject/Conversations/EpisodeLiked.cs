namespace Common.SharedObject.Conversations
{
    public class EpisodeLiked
    {
    }
}

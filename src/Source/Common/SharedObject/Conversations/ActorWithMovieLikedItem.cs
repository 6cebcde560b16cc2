namespace Common.SharedObject.Conversations
{
    public class ActorWithMovieLikedItem
    {
    }
}

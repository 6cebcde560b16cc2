/*
 * Creates a MovieLiked through a parameterless Create.
 */
namespace Common.SharedObject.Conversations
{
    public interface IMovieLikedEntityFactory
    {
        MovieLiked Create();
    }
}

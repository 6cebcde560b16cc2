/*
 * Creates an ElementBaseLiked from a double note and a comment.
 */
namespace Common.SharedObject.Conversations
{
    public interface IElementBaseLikedFactory
    {
        ElementBaseLiked Create(double note, string comment);
    }
}

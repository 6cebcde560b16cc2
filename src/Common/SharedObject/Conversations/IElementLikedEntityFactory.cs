/*
 * Creates ElementLiked entries from a name alone, from a name with a degree, or fully with image
 * and pattern.
 */
namespace Common.SharedObject.Conversations
{
    public interface IElementLikedEntityFactory
    {
        ElementLiked Create(string name, int degree, string image, string pattern);

        ElementLiked Create(string name, int degree);

        ElementLiked Create(string name);
    }
}

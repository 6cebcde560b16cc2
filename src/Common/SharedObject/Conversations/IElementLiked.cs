/*
 * Reports an element's name and whether it has a given degree.
 */
namespace Common.SharedObject.Conversations
{
    public interface IElementLiked
    {
        bool HasThisDegree(int degree);

        string GetName();
    }
}

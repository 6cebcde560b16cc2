/*
 * Splits MovieLiked handling into four contracts: lookup by user object or by user id, updating a
 * MovieLiked's pattern and degree, and a handler that takes only ids and returns nothing.
 */
using Common.SharedObject.Conversations;

namespace Common.Notes.Patterns
{
    public interface IMovieLikedByUserFinder
    {
        MovieLiked Find(UserConversations user, string movieId);
    }

    public interface IMovieLikedByUserIdFinder
    {
        MovieLiked Find(string userid, string id);
    }

    public interface IMovieLikedPatternBuilder
    {
        void Update(MovieLiked movie, string pattern, int degree);
    }

    public interface IMovieLikedPatternHandler
    {
        void Build(string userid, string movieId, string pattern, int degree);
    }
}

/*
 * Contract updating or removing a movie within a MovieLiked through a string pattern, also
 * exposing the MovieLiked it holds.
 */
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Movies
{
    public interface IMovieLikedUpdater
    {
        MovieLiked MovieLiked { get; }

        MovieLiked Update(string pattern, Cinema movie);
        void Remove(string pattern, Cinema movie);

    }
}

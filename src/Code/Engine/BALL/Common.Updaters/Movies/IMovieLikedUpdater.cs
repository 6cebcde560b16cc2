using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.Users;

namespace Common.Updaters.Movies
{
    public interface IMovieLikedUpdater
    {
        MovieLiked MovieLiked { get; }

        MovieLiked Update(string pattern, Cinema movie);
        void Remove(string pattern, Cinema movie);

    }
}

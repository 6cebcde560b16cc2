/*
 * Contract adding or removing the already-watched activity for a movie by its id.
 */
using Common.SharedObject.Cinemas;

namespace Common.Updaters.Activities
{
    public interface IAddAsMovieAreadyWatchedActivityUpdater
    {
        void Add(string movieId);
        void Remove(string  movieId);
    }
}

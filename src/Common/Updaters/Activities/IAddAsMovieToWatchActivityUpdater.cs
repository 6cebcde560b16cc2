/*
 * Contract adding or removing the to-watch activity for a movie by its id.
 */
using Common.SharedObject.Cinemas;

namespace Common.Updaters.Activities
{
    public interface IAddAsMovieToWatchActivityUpdater
    {
        
        void Add(string movieId);
        void Remove(string movieId);
    }
}

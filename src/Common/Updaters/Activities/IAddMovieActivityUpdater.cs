/*
 * Contract adding or removing the activity tied to a movie id.
 */
using Common.SharedObject.Cinemas;

namespace Common.Updaters.Activities
{
    public interface IAddMovieActivityUpdater
    {
        void Add(string movieId);
        void RemoveMovieActivity(string movieId);
    }
}

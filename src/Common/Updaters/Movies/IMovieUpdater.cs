/*
 * Contract that updates a movie given as a Cinema object.
 */
using Common.SharedObject.Cinemas;

namespace Common.Updaters.Movies
{
    public interface IMovieUpdater
    {
        void Update( Cinema cinema);
    }
}

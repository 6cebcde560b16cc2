using Common.SharedObject.Cinemas;
using Common.SharedObject.Users;

namespace Common.Updaters.Movies
{
    public interface IMovieUpdater
    {
        void Update( Cinema cinema);
    }
}

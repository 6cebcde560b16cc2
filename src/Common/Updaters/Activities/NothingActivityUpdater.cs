/*
 * A no-op IAddMovieActivityUpdater: both calls take a movie id and return without recording or
 * removing anything.
 */
namespace Common.Updaters.Activities
{
    public class NothingActivityUpdater : IAddMovieActivityUpdater
    {
        public void Add(string movieId)
        {
        }

        public void RemoveMovieActivity(string movieId)
        {
        }
    }
}

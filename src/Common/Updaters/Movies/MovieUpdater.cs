/*
 * Writes a changed movie to the Mongo store, then refreshes its entry in the in-memory entity
 * cache.
 */
using Common.Datas;
using Common.Repository;
using Common.SharedObject.Cinemas;

namespace Common.Updaters.Movies
{
    public class MovieUpdater : IMovieUpdater
    {
        public void Update(Cinema cinema)
        {
            MongoContext.Instance.CinemaFactory.Update(cinema);
            CinemaEntitiesCache.Instance.UpdateItem(cinema);
        }
    }
}

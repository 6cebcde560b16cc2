/*
 * Lists this week's movies by fetching their links from the projected-movies store for the
 * ThisWeek type, then resolving those links to Cinema records through the cache lookup.
 */
using System.Collections.Generic;
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
    public class MoviesThisWeekProvider : IMoviesScheduledProvider
    {
        public List<Cinema> GetMovies()
        {
            IEnumerable<string> ids = MongoContext.Instance.ProjectedMovies.GetLinkMovies(MovieProjectedType.ThisWeek,-1,-1);

            return MongoContext.Instance.CinemaFactory.GetMovieFromCacheByUrls(ids);
        }
    }
}

/*
 * Serves Cinema records from the shared MongoContext singleton's CinemaFactory, passing lookups by
 * url or id straight through and paging list queries by release date.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
    public class MoviesProvider:IMoviesProvider
    {
        public Cinema GetMovieByUrl(string url)
        {
            return MongoContext.Instance.CinemaFactory.GetCinemaByUrl(url);
        }

        public Cinema GetMovieById(string id)
        {
            return MongoContext.Instance.CinemaFactory.GetCinemaById(id);
        }

        public List<Cinema> GetMoviesByUrlsFromCache(List<string> urls)
        {
            return MongoContext.Instance.CinemaFactory.GetMovieFromCacheByUrls(urls);
        }

        public List<Cinema> GetMoviesByUrls(List<string> urls)
        {
            return MongoContext.Instance.CinemaFactory.GetMovieByUrls(urls);
        }

        public List<Cinema> GetMovies(int start, int offset)
        {
               // Newest release first: start is how many to skip and offset is the page size, so
               // start 20 and offset 10 yields the 21st to 30th newest.
               return MongoContext.Instance.CinemaFactory.GetCollectionQuery().OrderByDescending(a => a.ReleaseDate).Skip(start).Take(offset).ToList();
        }

        public List<Cinema> GetMoviesByIds(IEnumerable<string> ids)
        {
            return MongoContext.Instance.CinemaFactory.GetCinemasByIds(ids).ToList();
        }

        public List<Cinema> GetMoviesByCategories(List<string> categories, int start, int offset)
        {
                // Same newest-first paging as GetMovies, applied to whatever the factory's
                // category filter returns for the given list.
                return MongoContext.Instance.CinemaFactory.GetCinemaByCategory(categories).OrderByDescending(a => a.ReleaseDate).Skip(start).Take(offset).ToList();
        }

        public List<Cinema> GetMoviesByTags(List<string> tags, int start, int offset)
        {
                // Tag filter with the same newest-first skip and take paging.
                return MongoContext.Instance.CinemaFactory.GetCinemaByTags(tags).OrderByDescending(a => a.ReleaseDate).Skip(start).Take(offset).ToList();
        }
    }
}

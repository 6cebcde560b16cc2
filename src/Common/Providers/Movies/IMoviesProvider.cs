/*
 * Looks up Cinema movies by url or id, by lists of urls or ids, or as pages of all movies, of
 * tagged movies or of categorized movies, with each paged call taking start and offset.
 */
using Common.SharedObject.Cinemas;
using System.Collections.Generic;

namespace Common.Providers.Movies
{
    public interface IMoviesProvider
    {
        Cinema GetMovieByUrl(string url);

        Cinema GetMovieById(string id);
        
        /// <summary>
        /// A cache-reading variant beside GetMoviesByUrls that takes the same list of urls.
        /// </summary>
        List<Cinema> GetMoviesByUrlsFromCache(List<string> urls);

        List<Cinema> GetMoviesByUrls(List<string> urls);

        List<Cinema> GetMovies(int start, int offset);

        List<Cinema> GetMoviesByIds(IEnumerable<string> ids);

        List<Cinema> GetMoviesByTags(List<string> tags, int start, int offset);

        List<Cinema> GetMoviesByCategories(List<string> categories, int start, int offset);
    }
}

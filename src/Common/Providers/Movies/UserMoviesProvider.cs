/*
 * Lists a user's movies in one category, paired with cached movie data. Each public method loads
 * the user by identifier and filters their liked-movie entries with a predicate. GetList then
 * fetches those movies from cache by link, matches each back to its entry by link, and pages the
 * result. Each tuple holds the link, the user's entry and the movie.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Providers.Users;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Providers.Movies
{
    public class UserMoviesProvider:IUserMoviesProvider
    {
        private readonly IUserProvider _userProvider;
        private readonly IMoviesProvider _moviesProvider;

        public UserMoviesProvider(IUserProvider userProvider, IMoviesProvider moviesProvider)
        {
            _userProvider = userProvider;
            _moviesProvider = moviesProvider;
        }

        private IEnumerable<Tuple<string, MovieLiked, Cinema>> GetList(List<MovieLiked> userMovies, string identifier, int start, int offset)
        {
            // A single cache call covers every link instead of one call per movie.
            var movies = _moviesProvider.GetMoviesByUrlsFromCache(userMovies.Select(a => a.GetLink()).ToList());

            var result = new List<Tuple<string, MovieLiked, Cinema>>();
            // Output order follows the cache result, not the user's list. Links the cache does not
            // return are dropped.
            foreach (Cinema movie in movies)
            {
                MovieLiked userMovie = userMovies.Find(a => a.GetLink() == movie.GetLink());
                if (userMovie != null)
                {
                    result.Add(new Tuple<string, MovieLiked, Cinema>(movie.GetLink(), userMovie, movie));
                }
            }

            // Paging is applied after matching, so start and offset count matched pairs. For
            // example, with 12 matches, start 10 and offset 5 return 2 items.
            return result.Skip(start).Take(offset).ToList();
        }

        public IEnumerable<Tuple<string, MovieLiked, Cinema>> GetFavoritesMovies(string identifier, int start, int offset)
        {
            // A movie counts as a favourite if any item in its status history has the favourite
            // pattern.
            var userMovies = _userProvider.GetUserByIdentifier(identifier).Movies.Elements.Where(a => a.StatusHistoricalItems.Any(b => b.Pattern == ElementFilmType.AlreadySeenAndMyFavorite.ToString())).ToList();

            return GetList(userMovies, identifier, start, offset);
        }

        public IEnumerable<Tuple<string, MovieLiked, Cinema>> GetMoviesToWatch(string identifier, int start, int offset)
        {
            // Either of the two must-see patterns in the status history puts a movie on the
            // to-watch list.
            var userMovies =
                _userProvider.GetUserByIdentifier(identifier).Movies.Elements.Where(
                    a =>
                        a.StatusHistoricalItems.Any(
                            b =>
                                b.Pattern == ElementFilmType.MustToSee.ToString() ||
                                b.Pattern == ElementFilmType.MustToSeeInTheater.ToString())).ToList();

            return GetList(userMovies, identifier,start, offset);
        }

        public IEnumerable<Tuple<string, MovieLiked, Cinema>> GetNotedMovies(string identifier, int start, int offset)
        {
            var userMovies = _userProvider.GetUserByIdentifier(identifier).Movies.Elements.Where(a => a.HasLocalNote()).ToList();

            return GetList(userMovies, identifier,start, offset);
        }

        public IEnumerable<Tuple<string, MovieLiked, Cinema>> GetLikedMovies(string identifier, int start, int offset)
        {
            // Checks for null before Any, so entries without a Likes collection are simply left
            // out.
            var userMovies = _userProvider.GetUserByIdentifier(identifier).Movies.Elements.Where(a => a.Likes != null && a.Likes.Any()).ToList();

            return GetList(userMovies, identifier,start, offset);
        }

        public IEnumerable<Tuple<string, MovieLiked, Cinema>> GetCommentedMovies(string identifier, int start, int offset)
        {
            // Entries whose Comments collection is null or empty are left out.
            var userMovies = _userProvider.GetUserByIdentifier(identifier).Movies.Elements.Where(a => a.Comments != null && a.Comments.Any()).ToList();

            return GetList(userMovies, identifier,start, offset);
        }
    }
}

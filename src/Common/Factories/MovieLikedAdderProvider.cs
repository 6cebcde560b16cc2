/*
 * Get-or-add for one user's liked-movie entries: it returns the entry already in the user's Movies
 * list, or creates one through the movie-liked factory and appends it. Only the in-memory user
 * passed to the constructor is changed here, and saving it is left to the caller. The string
 * overload searches the list by Id first, then loads the movie from the movie provider and falls
 * back to the Cinema overload.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Exceptions;
using Common.Providers.Movies;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Factories
{
    public class MovieLikedAdderProvider : IMovieLikedAdderProvider
    {
        private readonly IUnityContainer _container;
        /// <summary>
        /// Shared by both overloads; entries are added to this object's list.
        /// </summary>
        private readonly UserConversations _user;

        public MovieLikedAdderProvider(UserConversations user)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            _container = UnityContainerCommon.GetContainer();
            _user = user;
        }

        public MovieLiked GetMovie(Cinema movie)
        {
            if (movie == null)
                throw new ArgumentNullException("movie");

            // Creates the container and the list when missing, so a user with no liked movies can
            // receive a first entry.
            _user.Movies = _user.Movies ?? new MovieLikedEntities();
            _user.Movies.Elements = _user.Movies.Elements ?? new System.Collections.Generic.List<MovieLiked>();

            // The match is on link, not Id; null entries in the list are skipped.
            var movieLiked = _user.Movies.Elements.FirstOrDefault(a => a != null && a.GetLink() == movie.GetLink());
            if (movieLiked == null)
            {
                movieLiked = _container.Resolve<IMovieLikedFactory>().Create(movie);
                _user.Movies.Elements.Add(movieLiked);
            }

            return movieLiked;
        }

        public MovieLiked GetMovie(string id)
        {
            // The null-conditional chain means a user with no Movies or Elements simply falls
            // through to the provider, with no list created yet.
            var movieLiked = _user.Movies?.Elements?.FirstOrDefault(a => a != null && a.GetId() == id);
            if (movieLiked != null)
                return movieLiked;

            var movie = _container.Resolve<IMoviesProvider>().GetMovieById(id);
            if (movie == null)
                throw new MovieNotExistException(id);

            // The second lookup in GetMovie(Cinema) is by link, and it is where the list is
            // created and a missing entry is added.
            return GetMovie(movie);
        }
    }
}

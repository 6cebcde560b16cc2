/*
 * Records the pattern and degree a user gives to a movie, then saves the user. Inputs are checked
 * first and the user is loaded. The movie is then looked up among the user's liked movies; if it
 * is missing, an entry is created from the movie catalogue and appended. Finally the builder
 * applies the pattern and the updater persists the whole user.
 */
using System;
using Common.Containers;
using Common.Exceptions;
using Common.Factories;
using Common.Providers.Movies;
using Common.Providers.Users;
using Common.Updaters.Users;
using Evrifen.Service.Utilities;
using NLog;
using Unity;

namespace Common.Notes.Patterns
{
    public class MovieLikedPatternHandler : IMovieLikedPatternHandler
    {
        private readonly ILogger _logger;
        private readonly IUserProvider _userProvider;
        private readonly IUserUpdater _userUpdater;
        private readonly IMoviesProvider _moviesProvider;
        private readonly IMovieLikedFactory _movieLikedFactory;
        private readonly IMovieLikedPatternBuilder _movieLikedPatternBuilder;

        /// <summary>
        /// All collaborators are resolved once from the shared container, and a null logger falls
        /// back to the class logger.
        /// </summary>
        public MovieLikedPatternHandler(ILogger logger)
        {
            _logger = logger ?? LogManager.GetCurrentClassLogger();
            var container = UnityContainerCommon.GetContainer();
            _userProvider = container.Resolve<IUserProvider>();
            _userUpdater = container.Resolve<IUserUpdater>();
            _moviesProvider = container.Resolve<IMoviesProvider>();
            _movieLikedFactory = container.Resolve<IMovieLikedFactory>();
            _movieLikedPatternBuilder = container.Resolve<IMovieLikedPatternBuilder>();
        }

        public void Build(string userid, string movieId, string pattern, int degree)
        {
            #region Check input

            if (userid.IsNullOrEmpty())
                throw new ArgumentNullException("userid");
            if (movieId.IsNullOrEmpty())
                throw new ArgumentNullException("movieId");
            if (pattern.IsNullOrEmpty())
                throw new ArgumentNullException("pattern");

            var user = _userProvider.GetUserByIdentifier(userid);
            if (user == null)
                throw new UserNotExistException(userid);

            #endregion

            // The finder also runs the movie checker on the user and throws if it fails, before
            // any new entry can be created.
            var movieLiked = UnityContainerCommon.GetContainer()
                .Resolve<IMovieLikedByUserFinder>(new ParameterOverride("logger", _logger))
                .Find(user, movieId);
            // Example: for a movie the user has never rated, the finder returns null and the
            // catalogue supplies the movie. The new entry is appended to user.Movies.Elements
            // before the update, so the save includes it.
            if (movieLiked == null)
            {
                var movie = _moviesProvider.GetMovieById(movieId);
                if (movie == null)
                    throw new MovieNotExistException(movieId);

                movieLiked = _movieLikedFactory.Create(movie);
                user.Movies.Elements.Add(movieLiked);
            }

            // Nothing is persisted until UpdateUser, so an exception in the builder leaves the
            // stored user as it was.
            _movieLikedPatternBuilder.Update(movieLiked, pattern, degree);
            _userUpdater.UpdateUser(user);
        }
    }
}

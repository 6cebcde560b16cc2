/*
 * Records that a user put a movie under a pattern string, and undoes that. The user is fixed at
 * construction. Each call finds the user's MovieLiked entry by the movie link and edits its
 * per-pattern history. It then saves the user and notifies an activity updater resolved by the
 * pattern as its registration name.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Factories;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Updaters.Activities;
using Common.Updaters.Users;
using Unity;

namespace Common.Updaters.Movies
{
    public class MovieLikedUpdater : IMovieLikedUpdater
    {
        private readonly UserConversations _user;
        private readonly IMovieLikedFactory _movieLikedFactory;

        private readonly IUserUpdater _userUpdater;
        /// <summary>
        /// Holds the entry found or created by the most recent Update, or looked up by a Remove
        /// that got past its empty-list check.
        /// </summary>
        public MovieLiked MovieLiked { get; private set; }

        private MovieLikedUpdater()
        {
            _movieLikedFactory = new MovieLikedFactory();
            _userUpdater = new UserUpdater();
        }

        public MovieLikedUpdater(UserConversations user)
            : this()
        {
            _user = user;
        }

        /// <summary>
        /// Creates the entry when missing and otherwise overwrites its Pattern, so an entry keeps
        /// only the latest pattern while its history keeps one item per pattern. Example:
        /// Update("a") then Update("b") leaves Pattern "b" with history items for "a" and "b". A
        /// later Update("a") sets Pattern back to "a" and refreshes the "a" item's Date without
        /// adding one.
        /// </summary>
        public MovieLiked Update(string pattern, Cinema movie)
        {
            MovieLiked = _user.Movies.Elements.FirstOrDefault(a => a.Movie.Link == movie.GetLink());
            if (MovieLiked == null)
            {
                MovieLiked = _movieLikedFactory.Create(movie);
                MovieLiked.Pattern = pattern;
                _user.Movies.Elements.Add(MovieLiked);
            }
            else
                MovieLiked.Pattern = pattern;
            if (MovieLiked.StatusHistoricalItems.All(a => a.Pattern != pattern))
                MovieLiked.StatusHistoricalItems.Add(new FilmLikedStatusHistoricalItem(pattern));
            else
            {
                var item =
                    MovieLiked.StatusHistoricalItems.SingleOrDefault(a => a.Pattern == pattern);
                if (item != null)
                    item.Date = DateTime.Now;
            }
            _userUpdater.UpdateUser(_user);
            UnityContainerCommon.GetContainer()
                .Resolve<IAddMovieActivityUpdater>(pattern, new ParameterOverride("user", _user))
                .Add(movie.Id);
            return MovieLiked;
        }

        /// <summary>
        /// Deletes every history item for the pattern but leaves the entry in the list. Once the
        /// list is non-empty, it saves the user and removes the activity even when no entry matches
        /// the movie.
        /// </summary>
        public void Remove(string pattern, Cinema movie)
        {
            if (!_user.Movies.Elements.Any())
                return;
            MovieLiked = _user.Movies.Elements.FirstOrDefault(a => a.Movie.Link == movie.GetLink());
            MovieLiked?.StatusHistoricalItems.RemoveAll(a => a.Pattern == pattern);
            _userUpdater.UpdateUser(_user);
            UnityContainerCommon.GetContainer()
                .Resolve<IAddMovieActivityUpdater>(pattern, new ParameterOverride("user", _user)).RemoveMovieActivity(movie.Id);
        }
    }
}

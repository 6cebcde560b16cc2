/*
 * Schedules a movie reminder for a user. Build checks both identifiers, loads the user and the
 * movie, marks the movie as must-see through an IMovieLikedUpdater bound to that user, appends a
 * ready-to-remind entry pointing at the returned reference, and saves the user.
 */
using System;
using Common.Containers;
using Common.Exceptions;
using Common.Providers.Movies;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Common.Updaters.Movies;
using Common.Updaters.Users;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.Users.Reminders
{
    public class MovieReminderBuilder : IMovieReminderBuilder
    {
        private readonly IUserProvider _userProvider;
        private readonly IUserUpdater _userUpdater;
        private readonly IMoviesProvider _moviesProvider;

        public MovieReminderBuilder()
        {
            var container = UnityContainerCommon.GetContainer();
            _userProvider = container.Resolve<IUserProvider>();
            _userUpdater = container.Resolve<IUserUpdater>();
            _moviesProvider = container.Resolve<IMoviesProvider>();
        }

        public void Build(string userid, string movieid, DateTime date)
        {
            #region Check Input

            if (userid.IsNullOrEmpty())
                throw new ArgumentNullException("userid");
            if (movieid.IsNullOrEmpty())
                throw new ArgumentNullException("movieid");

            var user = _userProvider.GetUserByIdentifier(userid);
            if (user == null)
                throw new UserNotExistException(userid);

            var movie = _moviesProvider.GetMovieById(movieid);
            if (movie == null)
                throw new MovieNotExistException(movieid);
            #endregion

            // The ParameterOverride supplies this user to the updater's "user" constructor
            // parameter, so a new updater is resolved on each call instead of being kept in a
            // field.
            var updater = UnityContainerCommon.GetContainer()
                .Resolve<IMovieLikedUpdater>(new ParameterOverride("user", user));
            // The reminder stores the reference returned here, not the raw movie.
            var movieReference = updater.Update(ElementFilmType.MustToSee.ToString(), movie);

            if (user.MoviesToRemind == null)
                user.MoviesToRemind = new System.Collections.Generic.List<UserMovieToRemindModel>();

            // Each call appends a new entry and does not look for an existing reminder on the same
            // movie; Date is the requested reminder time and UpdateDate is the creation time.
            user.MoviesToRemind.Add(new UserMovieToRemindModel()
            {
                Status = UserMovieToRemindStatus.ReadyToRemind,
                Movie =  movieReference,
                UpdateDate = DateTime.Now,
                Date = date,
                Type = UserMovieToRemindSetterType.RemindMustToSeeSource
            });
            
            _userUpdater.UpdateUser(user);
        }
    }
}

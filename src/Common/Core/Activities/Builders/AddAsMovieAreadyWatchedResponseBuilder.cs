/*
 * Builds the response for a movie-already-watched activity from the movie and user found in the
 * batch's bulk loaders, adding up to four of the user's notes taken from the user's own entry for
 * that movie.
 */
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using NLog;
using System.Collections.Generic;
using System.Linq;

namespace Common.Core.Activities.Builders
{
    public class AddAsMovieAreadyWatchedResponseBuilder : ActivityResponseBuilder
    {
        public AddAsMovieAreadyWatchedResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders)
            : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            var activity = ActivityData as AddAsMovieAreadyWatchedData;
            if (activity == null) throw new System.InvalidCastException("ActivityData");

            var movieloader = GetMovieLoader();
            var userloader = GetUserLoader();

            var movie = movieloader.GetEntityItem(activity.MovieId) as Common.SharedObject.Cinemas.Cinema;
            if (movie == null) throw new System.Exception(string.Format("movie with {0} does longer exist", activity.MovieId));

            var user = userloader.GetEntityItem(activity.UserId) as UserConversations;
            if (user == null) throw new System.Exception(string.Format("user with {0} does longer exist", activity.UserId));

            var notes = new List<ElementBaseLiked>();
            // The user's entry is matched to the movie by comparing links, not ids; if nothing
            // matches, Notes is an empty list.
            var item = user.Movies.Elements.Find(a => a.GetLink() == movie.GetLink());
            if (item != null)
            {
                // Local critics are added before roles, so they take the four slots first: three
                // critics and two roles give the three critics plus the first role.
                if (item.HasLocalNote()) item.LocalCritics.Elements.ForEach(notes.Add);
                if (item.Roles != null) item.GetRoles().ForEach(notes.Add);
            }

            // The loaded user object is put in the response as is, while the movie goes through
            // MovieDataReducer.GetMovie.
            return new AddAsMovieAreadyWatchedResponse(ActivityResponseFactory.Create(activity))
            {
                Movie = MovieDataReducer.GetMovie(movie),
                User = user,
                Notes = notes.Take(4).ToList()
            };
        }
    }
}

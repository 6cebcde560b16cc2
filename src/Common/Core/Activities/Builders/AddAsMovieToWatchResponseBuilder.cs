/*
 * Builds the response for a movie-to-watch activity, carrying only the reduced movie and the user
 * looked up in the batch's bulk loaders.
 */
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using NLog;
using System.Collections.Generic;

namespace Common.Core.Activities.Builders
{
    public class AddAsMovieToWatchResponseBuilder : ActivityResponseBuilder
    {
        public AddAsMovieToWatchResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders)
            : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            // The activity's runtime class must be AddAsMovieToWatchData; any other class throws
            // InvalidCastException before any loader is touched.
            var activity = ActivityData as AddAsMovieToWatchData;
            if (activity == null) throw new System.InvalidCastException("ActivityData");

            var movieloader = GetMovieLoader();
            var userloader = GetUserLoader();

            // With the bulk loaders shown here, GetEntityItem returns null for an id that was not
            // part of the batch load, which leads to the exception below rather than a fresh
            // fetch.
            var movie = movieloader.GetEntityItem(activity.MovieId) as Common.SharedObject.Cinemas.Cinema;
            if (movie == null) throw new System.Exception(string.Format("movie with {0} does longer exist", activity.MovieId));

            var user = userloader.GetEntityItem(activity.UserId) as Common.SharedObject.Conversations.UserConversations;
            if (user == null) throw new System.Exception(string.Format("user with {0} does longer exist", activity.UserId));

            return new AddAsMovieToWatchResponse(ActivityResponseFactory.Create(activity))
            {
                Movie = MovieDataReducer.GetMovie(movie),
                User = user,
            };
        }
    }
}

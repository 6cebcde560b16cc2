/*
 * Builds the response for a like on a movie by taking the movie and the liker from the bulk
 * loaders and finding that user's like in the movie's Likes. A missing movie or liker throws; if
 * the like itself has gone, the error is logged and null is returned instead of a response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.SharedObject.Conversations;
using NLog;

namespace Common.Core.Activities.Builders
{
    public class LikeOnMovieResponseBuilder : ActivityResponseBuilder
    {
        public LikeOnMovieResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {

        }
        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();
            LikeOnMovieData localActivity;
            if ((localActivity = ActivityData as LikeOnMovieData) == null)
            {
                throw new InvalidCastException("ActivityData");
            }
            var movieLoader = GetMovieLoader();
            var userLoader = GetUserLoader();
            // The as-cast yields null when the loader returns no Cinema for MovieId, which raises
            // the exception below.
            var movie = movieLoader.GetEntityItem(localActivity.MovieId) as SharedObject.Cinemas.Cinema;
            if (movie == null)
            {
                throw new Exception($"movie with {localActivity.MovieId} does longer exist");
            }
            var liker = userLoader.GetEntityItem(localActivity.LikerId) as UserConversations;
            if (liker == null)
            {
                throw new Exception($"user with {localActivity.LikerId} does longer exist");
            }
            // The like is matched on LikerId only, and the first match wins.
            var like = movie.Likes.FirstOrDefault(a => a.Liker == localActivity.LikerId);
            if (like == null)
            {
                Logger.Error($"activity with {localActivity.LikerId} but related like does longer exist");
                return null;
            }
            // The movie is reduced with MovieDataReducer, and the like is passed as stored.
            return new LikeOnMovieResponse(ActivityResponseFactory.Create(localActivity))
            {
                Movie = MovieDataReducer.GetMovie(movie),
                Liker = UserDataReducer.GetUser(liker),
                Like = like
            };
        }
    }
}

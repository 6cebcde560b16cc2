/*
 * Builds the response for an activity in which a user commented on a critic of a movie. The movie
 * and both users are fetched through the base class's loaders, then the critic is found on the
 * movie and the comment on that critic, each by id. A missing movie, user or critic throws, while
 * a missing comment is logged and gives a null response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models.Critics;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using NLog;
using Unity;

namespace Common.Core.Activities.Builders.Critics
{
    public class CommentOnCriticMovieResponseBuilder : ActivityResponseBuilder
    {
        public CommentOnCriticMovieResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override Models.ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            // Activity data of any other type cast to null here and are reported as
            // InvalidCastException.
            var localActivity = ActivityData as CommentOnCriticMovieData;
            if (localActivity == null)
            {
                throw new InvalidCastException(nameof(ActivityData));
            }

            var movieLoader = GetMovieLoader();
            var usersLoader = GetUserLoader();

            // The loader returns an untyped item, so an entry of another type counts as missing.
            var movie = movieLoader.GetEntityItem(localActivity.MovieId) as Cinema;
            if (movie == null)
            {
                throw new Exception($"movie with {localActivity.MovieId} does longer exist");
            }

            var userCritic = usersLoader.GetEntityItem(localActivity.UserCritic) as SharedObject.Conversations.UserConversations;
            if (userCritic == null)
            {
                throw new Exception($"user with {localActivity.UserCritic} does longer exist");
            }

            var userCommentator = usersLoader.GetEntityItem(localActivity.CommentatorId) as SharedObject.Conversations.UserConversations;
            if (userCommentator == null)
            {
                throw new Exception($"user with {localActivity.CommentatorId} does longer exist");
            }

            var critic = movie.Critics?.Find(a => a.Id == localActivity.CriticId);
            if (critic == null)
            {
                throw new Exception($"critic with {localActivity.CriticId} doesn't exist in movie {movie.Id}");
            }

            // Comments may be null, and then no comment is found and the method falls through to
            // the logged null return.
            var comment = critic.Comments?.FirstOrDefault(a => a.Id == localActivity.CommentId);
            if (comment != null)
            {
                // The movie goes through MovieDataReducer and both users through UserDataReducer,
                // while the critic and comment are passed as found. Photos are drawn from the
                // movie's photos with a count of 3.
                return new CommentOnCriticMovieResponse(ActivityResponseFactory.Create(localActivity))
                {
                    Movie = MovieDataReducer.GetMovie(movie),
                    Commentator = UserDataReducer.GetUser(userCommentator),
                    Comment = comment,
                    CriticUser = UserDataReducer.GetUser(userCritic),
                    Critic = critic,
                    Photos = Container.Resolve<IPhotosRandomProvider>()
                        .GetPhotos(movie.Photos, 3)
                };
            }

            Logger.Error($"activity with {localActivity.CommentId} related comment does longer exist");

            return null;
        }
    }
}

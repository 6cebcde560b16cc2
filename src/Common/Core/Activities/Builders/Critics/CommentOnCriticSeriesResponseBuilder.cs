/*
 * Builds the response for an activity in which a user commented on a critic attached directly to a
 * series. It loads the series and both users through the base loaders, finds the critic on the
 * series and the comment on that critic by id, and throws when the series, either user or the
 * critic is missing. A missing comment is logged and gives a null result. Photos come from all
 * series photos gathered by ISeriesAllPhotosProvider, which are then passed to the random provider
 * with a count of 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models.Critics;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject;
using Common.SharedObject.ESeries;
using NLog;
using Unity;

namespace Common.Core.Activities.Builders.Critics
{
    public class CommentOnCriticSeriesResponseBuilder : ActivityResponseBuilder
    {
        public CommentOnCriticSeriesResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override Models.ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            // The cast must match CommentOnCriticSeriesData, and any other activity data throw
            // InvalidCastException.
            var localActivity = ActivityData as CommentOnCriticSeriesData;
            if (localActivity == null)
            {
                throw new InvalidCastException(nameof(ActivityData));
            }

            var serialLoader = GetSeriesLoader();
            var usersLoader = GetUserLoader();

            var series = serialLoader.GetEntityItem(localActivity.SeriesId) as SharedObject.ESeries.Series;
            if (series == null)
            {
                throw new Exception($"series with {localActivity.SeriesId} does longer exist");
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

            // Only the series' own Critics list is searched, not the critics on its seasons or
            // episodes.
            var critic = series.Critics?.Find(a => a.Id == localActivity.CriticId);
            if (critic == null)
            {
                throw new Exception($"critic with {localActivity.CriticId} doesn't exist in series {series.Id}");
            }

            // These photos are collected before the comment check, so this runs even when no
            // response is produced.
            var photos = Container.Resolve<ISeriesAllPhotosProvider>().GetPhotos(series);

            // A null Comments list is handled like an absent comment and leads to the logged null
            // return.
            var comment = critic.Comments?.FirstOrDefault(a => a.Id == localActivity.CommentId);
            if (comment != null)
            {
                return new CommentOnCriticSeriesResponse(ActivityResponseFactory.Create(localActivity))
                {
                    Series = SeriesDataReducer.GetSeries(series),
                    Commentator = UserDataReducer.GetUser(userCommentator),
                    Comment = comment,
                    CriticUser = UserDataReducer.GetUser(userCritic),
                    Critic = critic,
                    Photos = Container.Resolve<IPhotosRandomProvider>()
                        .GetPhotos(photos, 3)
                };
            }

            Logger.Error($"activity with {localActivity.CommentId} related comment does longer exist");

            return null;
        }
    }
}

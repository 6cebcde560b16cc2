/*
 * Builds the response for a like on a critic held on a whole series. CreateActivityResponse casts
 * ActivityData to LikeOnCriticSeriesData, loads the series, the liker and the UserCritic user, and
 * finds the critic directly in series.Critics, with no season or episode step. A missing series,
 * user or critic throws, and a like not found by liker is logged and gives null. Photos are drawn
 * from a series-wide pool covering the series, its seasons and their episodes.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Core.Activities.Models.Critics;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.ESeries;
using Common.SharedObject.Conversations;
using NLog;
using Unity;

namespace Common.Core.Activities.Builders.Critics
{
    public class LikeOnCriticSeriesResponseBuilder : ActivityResponseBuilder
    {
        public LikeOnCriticSeriesResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            var localActivity = ActivityData as LikeOnCriticSeriesData;
            if (localActivity == null) throw new System.InvalidCastException(nameof(ActivityData));

            var seriesLoader = GetSeriesLoader();
            var userLoader = GetUserLoader();

            var series = seriesLoader.GetEntityItem(localActivity.SeriesId) as Series;
            if (series == null)
            {
                throw new System.Exception($"series with {localActivity.SeriesId} does longer exist");
            }

            var liker = userLoader.GetEntityItem(localActivity.Liker) as UserConversations;
            if (liker == null)
            {
                throw new System.Exception($"user with {localActivity.Liker} does longer exist");
            }

            var userCritic = userLoader.GetEntityItem(localActivity.UserCritic) as UserConversations;
            if (userCritic == null)
            {
                throw new System.Exception($"user with {localActivity.UserCritic} does longer exist");
            }

            // Get true reference of critic from new activity
            var critic = series.Critics?.Find(a => a.Id == localActivity.CriticId);
            // Only series-level critics are searched, so a critic held only in a season's or
            // episode's list is not found here and throws.
            if (critic == null)
            {
                throw new System.Exception($"critic with {localActivity.CriticId} doesn't exist in series {series.Id}");
            }
            // The ISeriesAllPhotosProvider is resolved from the container, and
            // SeriesAllPhotosProvider merges series, season and episode photos; the pool is built
            // before the like check.
            var allPhotos = Container.Resolve<ISeriesAllPhotosProvider>().GetPhotos(series);
            var like = critic.Likes.FirstOrDefault(a => a.Liker == localActivity.Liker);
            if (like != null)
            {
                // The series and both users are reduced, while the critic and like are the
                // instances found above.
                return new LikeOnCriticSeriesResponse(ActivityResponseFactory.Create(localActivity))
                {
                    Series = SeriesDataReducer.GetSeries(series),
                    Critic = critic,
                    Liker = UserDataReducer.GetUser(liker),
                    Like = like,
                    CriticUser = UserDataReducer.GetUser(userCritic),
                    Photos = Container.Resolve<IPhotosRandomProvider>().GetPhotos(allPhotos, 3),
                };
            }
            else
            {
                Logger.Error($"activity with {localActivity.Liker} but related like does longer exist");
                return null;
            }

        }

    }
}

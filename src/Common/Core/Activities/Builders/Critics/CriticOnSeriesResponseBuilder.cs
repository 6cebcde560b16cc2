using System;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Core.Activities.Models.Critics;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using NLog;
using Unity;

namespace Common.Core.Activities.Builders.Critics
{
    /// <summary>
    /// Builds the response for a critic on a whole series.
    /// </summary>
    public class CriticOnSeriesResponseBuilder : ActivityResponseBuilder
    {
        public CriticOnSeriesResponseBuilder(ILogger logger, ActivityData activity, System.Collections.Generic.ICollection<IActivitiesBulkLoader> loaders)
            : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            var localActivity = ActivityData as CriticOnSeriesData;
            if (localActivity == null)
            {
                throw new InvalidCastException(nameof(ActivityData));
            }

            var seriesLoader = GetSeriesLoader();
            var usersLoader = GetUserLoader();

            var localSeries = seriesLoader.GetEntityItem(localActivity.SeriesId) as Series;
            if (localSeries == null)
            {
                throw new Exception($"series with {localActivity.SeriesId} does longer exist");
            }

            var userCritic = usersLoader.GetEntityItem(localActivity.UserCritic) as UserConversations;
            if (userCritic == null)
            {
                throw new Exception($"user with {localActivity.UserCritic} does longer exist");
            }

            // Find returns the first critic with the matching id, or null when Critics is null or
            // has no match.
            EvaluatedItem critic = localSeries.Critics?.Find(a => a.Id == localActivity.CriticId);
            if (critic != null)
            {
                // The photo pool spans the series, its seasons and their episodes, and is gathered
                // only once the critic is found.
                var photos = Container.Resolve<ISeriesAllPhotosProvider>().GetPhotos(localSeries);
                return new CriticOnSeriesResponse(ActivityResponseFactory.Create(localActivity))
                {
                    Series = SeriesDataReducer.GetSeries(localSeries),
                    CriticUser = UserDataReducer.GetUser(userCritic),
                    Critic = critic,
                    Photos = Container.Resolve<IPhotosRandomProvider>().GetPhotos(photos, 3)
                };
            }

            // A missing critic is logged and null is returned rather than throwing.
            Logger.Error($"activity with {localActivity.CriticId} related critic does longer exist");
            return null;
        }
    }
}

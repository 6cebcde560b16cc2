/*
 * Builds the response for a like on a whole series: the series and the liker are taken from the
 * bulk loaders, and the liker's like is looked up in the series' Likes. An unknown series raises
 * SeriesNotExistExeption and an unknown liker raises a generic exception, while a like that has
 * gone is logged and returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Exceptions;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using NLog;

namespace Common.Core.Activities.Builders
{
    public class LikeOnSeriesResponseBuilder : ActivityResponseBuilder
    {
        public LikeOnSeriesResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {

        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();
            LikeOnSeriesData localActivity;
            if ((localActivity = ActivityData as LikeOnSeriesData) == null)
            {
                throw new InvalidCastException("ActivityData");
            }
            var seriesLoader = GetSeriesLoader();
            var userLoader = GetUserLoader();


            // SeriesId is the key into the series loader, and the as-cast makes an entry that is
            // not a Series behave as missing.
            var series = seriesLoader.GetEntityItem(localActivity.SeriesId) as SharedObject.ESeries.Series;
            if (series == null)
            {
                throw new SeriesNotExistExeption(localActivity.SeriesId);
            }
            var liker = userLoader.GetEntityItem(localActivity.LikerId) as UserConversations;
            if (liker == null)
            {
                throw new Exception($"user with {localActivity.LikerId} does longer exist");
            }
            // Matching is on LikerId, so only the first like by that user is considered.
            var like = series.Likes.FirstOrDefault(a => a.Liker == localActivity.LikerId);
            if (like == null)
            {
                Logger.Error($"activity with {localActivity.LikerId} but related like does longer exist");
                return null;
            }
            // The response wraps the base response built from the activity and adds the reduced
            // series and liker.
            return new LikeOnSeriesResponse(ActivityResponseFactory.Create(localActivity))
            {
                Series = SeriesDataReducer.GetSeries(series),
                Liker = UserDataReducer.GetUser(liker),
                Like = like
            };
        }
    }
}

/*
 * Builds the response for a like on a season of a series. The series and the liker come from the
 * bulk loaders, and the season is found by SeasonId within the series. A missing series, user or
 * season throws one of the dedicated not-exist exceptions with the relevant ids. A missing like is
 * logged and yields null rather than a response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Exceptions;
using Common.SharedObject.Conversations;
using NLog;

namespace Common.Core.Activities.Builders
{
    public class LikeOnSeasonResponseBuilder : ActivityResponseBuilder
    {
        public LikeOnSeasonResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {

        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();
            LikeOnSeasonData localActivity;
            if ((localActivity = ActivityData as LikeOnSeasonData) == null)
            {
                throw new InvalidCastException("ActivityData");
            }

            var seriesLoader = GetSeriesLoader();
            var userLoader = GetUserLoader();

            // The as-cast makes a loader entry that is not a Series count as missing, which raises
            // SeriesNotExistExeption.
            var series = seriesLoader.GetEntityItem(localActivity.SeriesId) as SharedObject.ESeries.Series;
            if (series == null)
            {
                throw new SeriesNotExistExeption(localActivity.SeriesId);
            }
            var liker = userLoader.GetEntityItem(localActivity.LikerId) as UserConversations;
            if (liker == null)
            {
                throw new UserNotExistException(localActivity.LikerId);
            }
            // A series whose Seasons collection is null ends in SeasonNotExistException, as does
            // an unknown SeasonId.
            var season = series.Seasons?.FirstOrDefault(a => a.Id == localActivity.SeasonId);
            if (season == null)
            {
                throw new SeasonNotExistException(localActivity.SeriesId, localActivity.SeasonId);
            }
            // The season's Likes are searched by LikerId, and the first match is used.
            var like = season.Likes.FirstOrDefault(a => a.Liker == localActivity.LikerId);
            if (like != null)
            {
                // Series and season are both reduced, so the response carries the season alongside
                // its parent series.
                return new LikeOnSeasonResponse(ActivityResponseFactory.Create(localActivity))
                {
                    Series = SeriesDataReducer.GetSeries(series),
                    Season = SeasonDataReducer.GetSeason(season),
                    Liker = UserDataReducer.GetUser(liker),
                    Like = like
                };
            }
            Logger.Error($"activity with {localActivity.LikerId} but related like does longer exist");
            return null;
        }
    }
}

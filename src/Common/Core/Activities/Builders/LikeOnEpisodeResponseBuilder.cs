/*
 * Builds the response for a like on a single episode. The series and the liker come from the bulk
 * loaders; the season and episode are then found by id inside the loaded series, and the like
 * inside the episode's Likes. A missing series, user, season or episode throws an exception naming
 * the ids. A missing like is logged and null is returned, so callers must handle a null response.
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
    public class LikeOnEpisodeResponseBuilder : ActivityResponseBuilder
    {
        public LikeOnEpisodeResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {

        }

        public override ActivityResponse CreateActivityResponse()
        {
            LikeOnEpisodeData localActivity;
            if ((localActivity = ActivityData as LikeOnEpisodeData) == null)
            {
                throw new InvalidCastException("ActivityData");
            }

            var seriesLoader = GetSeriesLoader();
            var userLoader = GetUserLoader();

            // The series loader is keyed by SeriesId; the season and episode are not loaded
            // separately but taken from the series object.
            var series = seriesLoader.GetEntityItem(localActivity.SeriesId) as SharedObject.ESeries.Series;
            if (series == null)
            {
                throw new Exception($"series {localActivity.SeriesId} does longer exist");
            }
            var liker = userLoader.GetEntityItem(localActivity.LikerId) as UserConversations;
            if (liker == null)
            {
                throw new Exception($"user with {localActivity.LikerId} does longer exist");
            }
            // A null Seasons or Episodes collection is turned into a not-found exception by the
            // null-conditional operator.
            var season = series.Seasons?.FirstOrDefault(a => a.Id == localActivity.SeasonId);
            if (season == null)
            {
                throw new Exception($"season {localActivity.SeasonId} for series {localActivity.SeriesId} does longer exist");
            }
            var episode = season.Episodes?.FirstOrDefault(a => a.Id == localActivity.EpisodeId);
            if (episode == null)
            {
                throw new Exception($"episode {localActivity.EpisodeId} for season {localActivity.SeasonId} for series {localActivity.SeriesId} does longer exist");
            }
            // Only the liker id is compared, so if that user has several likes the first one is
            // taken.
            var like = episode.Likes.FirstOrDefault(a => a.Liker == localActivity.LikerId);
            if (like != null)
            {
                // Each entity is reduced through its DataReducer before being placed on the
                // response, while the like is passed as stored.
                return new LikeOnEpisodeResponse(ActivityResponseFactory.Create(localActivity))
                {
                    Series = SeriesDataReducer.GetSeries(series),
                    Season = SeasonDataReducer.GetSeason(season),
                    Episode = EpisodeDataReducer.GetEpisode(episode),
                    Liker = UserDataReducer.GetUser(liker),
                    Like = like
                };
            }
            Logger.Error($"activity with {localActivity.LikerId} but related like does longer exist");
            return null;
        }
    }
}

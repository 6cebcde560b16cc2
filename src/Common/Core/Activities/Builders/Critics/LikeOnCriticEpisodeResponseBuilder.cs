/*
 * Builds the response for a like on an episode critic. After casting ActivityData to
 * LikeOnCriticEpisodeData, it loads the series, the liker and the UserCritic user, then walks
 * series, season, episode and critic by id, and any of these being missing throws. The like itself
 * is matched by liker rather than by id, and only its absence is logged and turned into a null
 * result. The response carries both users and the reduced series, season and episode, along with
 * the unreduced critic and like.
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
    public class LikeOnCriticEpisodeResponseBuilder : ActivityResponseBuilder
    {
        public LikeOnCriticEpisodeResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            var localActivity = ActivityData as LikeOnCriticEpisodeData;
            // A wrong activity subtype throws here, before any loader is fetched.
            if (localActivity == null) throw new System.InvalidCastException(nameof(ActivityData));

            var seriesLoader = GetSeriesLoader();
            var userLoader = GetUserLoader();

            var series = seriesLoader.GetEntityItem(localActivity.SeriesId) as Series;
            if (series == null)
            {
                throw new System.Exception($"series with {localActivity.SeriesId} does longer exist");
            }

            // Both user lookups go through the same loader, the liker first and then the
            // UserCritic user, so a missing liker is reported before the other.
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

            var season = series.Seasons?.FirstOrDefault(a => a.Id == localActivity.SeasonId);
            if (season == null)
            {
                throw new System.Exception($"season with {localActivity.SeasonId} id's of series {series.Id} does longer exist");
            }

            var episode = season.Episodes?.FirstOrDefault(a => a.Id == localActivity.EpisodeId);
            if (episode == null)
            {
                throw new System.Exception($"episode with {localActivity.EpisodeId} id's of season {season.Id} of series {series.Id} does longer exist");
            }

            // Get true reference of critic from new activity
            var critic = episode.Critics?.Find(a => a.Id == localActivity.CriticId);
            // Unlike CriticOnEpisodeResponseBuilder, a missing critic here is an error rather than
            // a logged null.
            if (critic == null)
            {
                throw new System.Exception($"critic with {localActivity.CriticId} doesn't exist in series {series.Id} - season {season.Id} - episode {episode.Id}");
            }

            // Get true reference of like from new critic
            var like = critic.Likes?.FirstOrDefault(a => a.Liker == localActivity.Liker);
            // The like is the first one whose Liker equals the activity's Liker, so if that user
            // has several likes on this critic only the first is used; a null Likes list counts as
            // no like.
            if (like != null)
            {
                return new LikeOnCriticEpisodeResponse(ActivityResponseFactory.Create(localActivity))
                {
                    Series = SeriesDataReducer.GetSeries(series),
                    Critic = critic,
                    Liker = UserDataReducer.GetUser(liker),
                    Season = SeasonDataReducer.GetSeason(season),
                    Episode = EpisodeDataReducer.GetEpisode(episode),
                    Like = like,
                    CriticUser = UserDataReducer.GetUser(userCritic),
                    Photos = Container.Resolve<IPhotosRandomProvider>().GetPhotos(episode.Photos, 3),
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

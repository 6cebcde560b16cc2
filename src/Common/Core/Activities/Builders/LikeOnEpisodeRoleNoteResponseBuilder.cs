using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.Factories;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Core.Activities.Builders
{
    /// <summary>
    /// Builds the response for a like on a role note left on an episode.
    /// </summary>
    public class LikeOnEpisodeRoleNoteResponseBuilder : ActivityResponseBuilder
    {
        public LikeOnEpisodeRoleNoteResponseBuilder(NLog.ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            var localActivity = ActivityData as LikeOnEpisodeRoleNoteData;
            if (localActivity == null)
                throw new InvalidCastException("ActivityData");

            var seriesLoader = GetSeriesLoader();
            var userLoader = GetUserLoader();

            var series = seriesLoader.GetEntityItem(localActivity.SeriesId) as SharedObject.ESeries.Series;
            if (series == null)
                throw new Exception($@"series with {localActivity.SeriesId} does longer exist");

            var roleNoter = userLoader.GetEntityItem(localActivity.RoleNoterId) as UserConversations;
            if (roleNoter == null)
                throw new Exception($@"user with {localActivity.RoleNoterId} does longer exist");

            var liker = userLoader.GetEntityItem(localActivity.LikerId) as UserConversations;
            if (liker == null)
                throw new Exception($@"user with {localActivity.LikerId} does longer exist");

            var season = series.Seasons?.FirstOrDefault(a => a.Id == localActivity.SeasonId);
            if (season == null)
                throw new Exception($@"season with {localActivity.SeasonId} id's of series {series.Id} does longer exist");

            var episode = season.Episodes?.FirstOrDefault(a => a.Id == localActivity.EpisodeId);
            if (episode == null)
                throw new Exception($@"episode with {localActivity.EpisodeId} id's of season {season.Id} of series {series.Id} does longer exist");

            // The rated role is searched among the episode's actors by the note id, and its
            // absence throws.
            var roleItem = Container.Resolve<IEvaluatedRoleFinder>().Find(episode.Actors, localActivity.RoleNote);
            if (roleItem == null)
                throw new Exception($@"user {localActivity.RoleNoterId} has not note on episode {localActivity.EpisodeId} - season {localActivity.SeasonId} - series {localActivity.SeriesId}");

            // The same note is also looked up through the noter's own data. If it is absent there,
            // the problem is logged and null is returned.
            var role = Container.Resolve<IEpisodeRoleItemFinder>().Find(roleNoter, localActivity.SeriesId, localActivity.SeasonId, localActivity.EpisodeId, localActivity.RoleNote);
            if (role == null)
            {
                Logger.Error($@"activity with {localActivity.RoleNote} exist but related roleNote does longer exist");
                return null;
            }

            // The like is read from the role found on the episode, not from the noter's copy, and
            // is matched by liker id, taking the first match.
            var like = roleItem.Likes.FirstOrDefault(a => a.Liker == localActivity.LikerId);
            if (like == null)
            {
                Logger.Error($@"activity with {localActivity.LikeId} exist but related like does longer exist");
                return null;
            }

            // Photos are filtered by the role's actor; a role without an actor passes a null id to
            // the filter.
            return new LikeOnEpisodeRoleNoteResponse(ActivityResponseFactory.Create(localActivity))
            {
                Liker = UserDataReducer.GetUser(liker),
                Series = SeriesDataReducer.GetSeries(series),
                Season = SeasonDataReducer.GetSeason(season),
                Episode = EpisodeWithGlobalNoteBuilder.Build(localActivity.SeriesId, localActivity.SeasonId, episode, roleNoter),
                Photos = Container.Resolve<IEpisodeRolePhotosProvider>().GetPhotos(episode, role.Actor?.Id),
                RoleNoter = UserDataReducer.GetUser(roleNoter),
                Like = like,
                RoleNote = roleItem
            };
        }

    }
}

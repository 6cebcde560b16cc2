/*
 * Turns a stored comment-on-episode-role-note activity into a CommentOnEpisodeRoleNoteResponse by
 * resolving each id the activity holds. The series and users come from the bulk loaders passed to
 * the base builder. The season, episode, role, role note and comment are then found by walking
 * down from the loaded series, with help from services resolved through the Unity Container. A
 * missing series, user, season, episode or role note throws, while a missing role or comment is
 * logged and yields null, so callers must accept null responses.
 */
using System;
using System.Linq;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using NLog;
using Unity;

namespace Common.Core.Activities.Builders
{
    public class CommentOnEpisodeRoleNoteResponseBuilder : ActivityResponseBuilder
    {
        public CommentOnEpisodeRoleNoteResponseBuilder(ILogger logger, ActivityData activity, System.Collections.Generic.ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            // Only CommentOnEpisodeRoleNoteData is accepted; a null ActivityData and any other
            // subtype both fail here with InvalidCastException.
            var localActivity = ActivityData as CommentOnEpisodeRoleNoteData;
            if (localActivity == null)
            {
                throw new InvalidCastException(nameof(ActivityData));
            }

            var seriesLoader = GetSeriesLoader();
            var usersLoader = GetUserLoader();

            // The as-cast treats an item of another type the same as a missing one, and both
            // throw.
            var localSeries = seriesLoader.GetEntityItem(localActivity.SeriesId) as Series;
            if (localSeries == null)
            {
                throw new Exception($"series with {localActivity.SeriesId} does longer exist");
            }

            var localRoleNoter = usersLoader.GetEntityItem(localActivity.RoleNoterId) as UserConversations;
            if (localRoleNoter == null)
            {
                throw new Exception($"user with {localActivity.RoleNoterId} does longer exist");
            }

            // Both users are loaded before the season and episode are checked, so a missing user
            // throws even when the episode is also gone.
            var localCommentator = usersLoader.GetEntityItem(localActivity.CommentatorId) as UserConversations;
            if (localCommentator == null)
            {
                throw new Exception($"user with {localActivity.CommentatorId} does longer exist");
            }

            // Because of the null-conditional, a series with no Seasons list is reported as a
            // missing season and does not raise a NullReferenceException.
            var localSeason = localSeries.Seasons?.FirstOrDefault(a => a.Id == localActivity.SeasonId);
            if (localSeason == null)
            {
                throw new Exception($"season with {localActivity.SeasonId} id's of series {localSeries.Id} does longer exist");
            }

            var localEpisode = localSeason.Episodes?.FirstOrDefault(a => a.Id == localActivity.EpisodeId);
            if (localEpisode == null)
            {
                throw new Exception($"episode with {localActivity.EpisodeId} id's of season {localSeason.Id} of series {localSeries.Id} does longer exist");
            }

            // The role lookup uses the role noter, the full series/season/episode path and the
            // RoleNote key; when nothing is found, the activity is logged and skipped with null
            // instead of throwing.
            var role = Container.Resolve<IEpisodeRoleItemFinder>().Find(localRoleNoter, localActivity.SeriesId, localActivity.SeasonId, localActivity.EpisodeId, localActivity.RoleNote);
            if (role == null)
            {
                Logger.Error($"activity with {localActivity.RoleNote} exist but related roleNote does longer exist");
                return null;
            }

            // The note itself is searched among the actors of the episode found above, so it can
            // only be found if that episode still carries it.
            var roleNote = Container.Resolve<IEvaluatedRoleFinder>().Find(localEpisode.Actors, localActivity.RoleNote);

            if (roleNote == null)
            {
                throw new Exception($"user {localActivity.RoleNoterId} has not note on episode {localActivity.EpisodeId} - season {localActivity.SeasonId} - series {localActivity.SeriesId}");
            }

            // Matching is on CommentId and the first match wins; a comment removed from the note
            // gives a logged null response, the same as a missing role.
            var comment = roleNote.Comments.FirstOrDefault(a => a.Id == localActivity.CommentId);

            if (comment == null)
            {
                Logger.Error($"activity with {localActivity.CommentId} exist but related comment does longer exist");
                return null;
            }

            // The commentator and role noter are both reduced with UserDataReducer, and the
            // episode is built against the role noter. Photos are chosen for the role's actor,
            // whose id is passed as null when the role has no Actor.
            return new CommentOnEpisodeRoleNoteResponse(ActivityResponseFactory.Create(localActivity))
            {
                Commentator = UserDataReducer.GetUser(localCommentator),
                Series = SeriesDataReducer.GetSeries(localSeries),
                Season = SeasonDataReducer.GetSeason(localSeason),
                Episode = EpisodeWithGlobalNoteBuilder.Build(localActivity.SeriesId, localActivity.SeasonId, localEpisode, localRoleNoter),
                Photos = Container.Resolve<IEpisodeRolePhotosProvider>().GetPhotos(localEpisode, role.Actor?.Id),
                RoleNoter = UserDataReducer.GetUser(localRoleNoter),
                Comment = comment,
                RoleNote = roleNote
            };
        }
    }
}

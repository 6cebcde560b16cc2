/*
 * Records a like on a role note for an episode. It stores the same series, season and episode path
 * along with the liker and the note's author, and removal is inherited.
 */
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using System;

namespace Common.Updaters.Activities
{
    public class LikeOnEpisodeRoleNoteActivityUpdater : LikeOnItemNoteActivityUpdater, ILikeOnEpisodeRoleNoteActivityUpdater 
    {
        public LikeOnEpisodeRoleNoteActivityUpdater(UserConversations user)
            : base(user)
        {
        }

        public void Add(string seriesId, string seasonId, string episodeId, Guid roleNoteId, string likerId, string roleNoterId)
        {
            // The note id goes into RoleNote, the property this data type uses in place of
            // CategoryNoteId.
            var activity = new LikeOnEpisodeRoleNoteData(ActivityFactory.Create(User.Id))
            {
                SeriesId = seriesId,
                SeasonId = seasonId,
                EpisodeId = episodeId,
                RoleNote = roleNoteId,
                LikerId = likerId,
                RoleNoterId = roleNoterId
            };
            Add(activity);
        }
    }
}

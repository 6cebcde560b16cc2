/*
 * Records a user activity for a comment on a role note attached to a series episode.
 */
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Activities
{
    public class CommentOnEpisodeRoleNoteUpdater : CommentActivityUpdater, ICommentOnEpisodeRoleNoteUpdater
    {
        public CommentOnEpisodeRoleNoteUpdater(UserConversations user) : base(user)
        {
        }

        public void Add(Guid commentId, string seriesId, string seasonId, string episodeId, Guid roleNoteId, string commentatorId, string roleNoterId)
        {
            // A new record is built on every call, with roleNoteId stored in the RoleNote
            // property. The record is then handed to the inherited Add overload.
            var activity = new CommentOnEpisodeRoleNoteData(ActivityFactory.Create(User.Id))
            {
                CommentId = commentId,
                SeriesId = seriesId,
                SeasonId = seasonId,
                EpisodeId = episodeId,
                RoleNote = roleNoteId,
                CommentatorId = commentatorId,
                RoleNoterId = roleNoterId
            };
            Add(activity);
        }
    }
}

/*
 * Contract adding a reaction to a comment on a movie role note, with the ids of each user
 * involved; removal takes only the reaction id.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface IReactionOnCommentRoleNoteUpdater
    {
        /// <summary>
        /// Unlike the category variant, roleNoterId comes before commentatorParentId here.
        /// </summary>
        void Add(Guid reactionId, string movieId, Guid commentParentId, Guid roleNoteId, string reactionUserId, string roleNoterId, string commentatorParentId);
        void Remove(Guid reactionId);

    }
}

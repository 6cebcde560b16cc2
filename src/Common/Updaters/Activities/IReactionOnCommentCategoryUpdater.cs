/*
 * Contract adding a reaction to a comment on a movie category note, with ids for each user
 * involved; removal needs only the reaction id.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface IReactionOnCommentCategoryUpdater
    {
        void Add(Guid reactionId, string movieId, Guid commentParentId, Guid categoryNoteId, string reactionUserId,
            string commentatorParentId, string categoryNoterId);

        void Remove(Guid reactionId);
    }
}

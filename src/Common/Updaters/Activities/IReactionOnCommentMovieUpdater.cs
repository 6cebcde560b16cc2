/*
 * Contract adding a reaction to a comment on a movie and removing it by reaction id.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface IReactionOnCommentMovieUpdater
    {
        void Add(Guid reactionId, string movieId, Guid parentCommentId, string parentCommentatorUser, string reactionUserId);
        void Remove(Guid reactionId);
    }
}

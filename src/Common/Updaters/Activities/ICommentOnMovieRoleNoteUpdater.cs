/*
 * Adds a comment activity on a movie's role note; removal by comment id comes from the base
 * contract.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface ICommentOnMovieRoleNoteUpdater : ICommentActivityUpdater
    {
        void Add(Guid commentId, string movieId, Guid roleNoteId, string commentatorId, string roleNoterId);
    }
}

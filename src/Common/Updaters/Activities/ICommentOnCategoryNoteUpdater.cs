/*
 * Contract adding a comment activity on a movie's category note, removed later by comment id
 * alone.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface ICommentOnCategoryNoteUpdater
    {
        void Add(Guid commentId, string movieId, Guid categoryNoteId, string commentatorId, string categoryNoterId);
        void Remove(Guid commentId);
    }
}

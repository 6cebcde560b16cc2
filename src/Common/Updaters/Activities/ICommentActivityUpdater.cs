/*
 * Declares removal of a comment activity by comment id alone, and an enumeration of movie, series
 * and news targets.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface ICommentActivityUpdater
    {
        void Remove(Guid commentId);
    }
    public enum CommentOnEntityActivityUpdaterType
    {
        Movie,
        Series,
        News
    }
}

/*
 * Builds a comment-on-category-note activity for the user this updater was created with, and
 * passes it to the inherited Add overload.
 */
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Activities
{
    public class CommentOnCategoryNoteUpdater : CommentActivityUpdater, ICommentOnCategoryNoteUpdater
    {
        public CommentOnCategoryNoteUpdater(UserConversations user) : base(user)
        {
        }

        public void Add(Guid commentId, string movieId, Guid categoryNoteId, string commentatorId, string categoryNoterId)
        {
            // A new record is built on every call without looking for an existing entry. It wraps
            // the base from ActivityFactory.Create(User.Id) and takes the five arguments as its
            // fields.
            var activity = new CommentOnCategoryNoteData(ActivityFactory.Create(User.Id))
            {
                CommentId = commentId,
                MovieId = movieId,
                CategoryNoteId = categoryNoteId,
                CommentatorId = commentatorId,
                CategoryNoterId = categoryNoterId
            };
            Add(activity);
        }
    }
}

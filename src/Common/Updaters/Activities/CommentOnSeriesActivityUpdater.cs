/*
 * Records a user activity for a comment on a whole series.
 */
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Activities
{
    public class CommentOnSeriesActivityUpdater : CommentActivityUpdater, ICommentOnEntityActivityUpdater
    {
        public CommentOnSeriesActivityUpdater(UserConversations user)
            : base(user)
        {
        }

        public void Add(Guid commentId, string seriesId, string commentatorId)
        {
            // Each call wraps a new ActivityFactory.Create(User.Id) base with the comment, series
            // and commentator ids, and hands it to the inherited Add overload without checking for
            // an earlier entry.
            var activity = new CommentOnSeriesData(ActivityFactory.Create(User.Id))
            {
                CommentId = commentId,
                SeriesId = seriesId,
                CommentatorId = commentatorId
            };
            Add(activity);
        }
    }
}

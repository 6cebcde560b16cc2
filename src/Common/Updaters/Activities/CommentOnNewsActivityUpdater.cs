/*
 * Records a user activity for a comment on a news item.
 */
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Activities
{
    public class CommentOnNewsActivityUpdater : CommentActivityUpdater, ICommentOnEntityActivityUpdater
    {
        public CommentOnNewsActivityUpdater(UserConversations user) : base(user)
        {
        }

        public void Add(Guid commentId, string newsId, string commentatorId)
        {
            // A new record wraps ActivityFactory.Create(User.Id) and stores the comment, news and
            // commentator ids before the inherited Add overload takes it.
            var activity = new CommentOnNewsData(ActivityFactory.Create(User.Id))
            {
                CommentId = commentId,
                NewsId = newsId,
                CommentatorId = commentatorId
            };
            Add(activity);
        }
    }
}

/*
 * Records a user activity for a comment on a season of a series.
 */
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Activities
{
    public class CommentOnSeasonActivityUpdater : CommentActivityUpdater, ICommentOnSeasonActivityUpdater
    {
        public CommentOnSeasonActivityUpdater(UserConversations user)
            : base(user)
        {
        }

        public void Add(Guid commentId, string seriesId, string seasonId, string commentatorId)
        {
            // Each call builds a new record from ActivityFactory.Create(User.Id) with the comment,
            // series, season and commentator ids, then passes it to the inherited Add overload.
            var activity = new CommentOnSeasonData(ActivityFactory.Create(User.Id))
            {
                CommentId = commentId,
                SeriesId = seriesId,
                SeasonId = seasonId,
                CommentatorId = commentatorId
            };
            Add(activity);
        }
    }
}

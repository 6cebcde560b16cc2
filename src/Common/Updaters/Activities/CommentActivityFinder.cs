/*
 * Matches activities by comment id whatever their concrete type, so one finder covers every kind
 * of comment activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public class CommentActivityFinder : ICommentActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, Guid commentId)
        {
            return activities?.FirstOrDefault(a => ActivityPredicate(a, commentId));
        }

        public bool ActivityPredicate(ActivityData activity, Guid commentId)
        {
            // An activity that is null or does not implement IActivityComment yields false instead
            // of throwing.
            var comment = activity as IActivityComment;
            if (comment != null)
            {
                return comment.CommentId == commentId;
            }
            return false;
        }
    }
}

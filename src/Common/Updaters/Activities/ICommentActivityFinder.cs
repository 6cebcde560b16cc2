/*
 * Contract locating a comment's ActivityData in a sequence by comment id, with the matching test
 * also exposed as a predicate.
 */
using System;
using System.Collections.Generic;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public interface ICommentActivityFinder
    {
        ActivityData Find(IEnumerable<ActivityData> activities, Guid commentId);
        bool ActivityPredicate(ActivityData activity, Guid commentId);
    }
}

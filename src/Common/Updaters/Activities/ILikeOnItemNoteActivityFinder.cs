/*
 * Contract locating a like on an item note in a sequence, matching both the note Guid and the
 * liker id, with the test exposed as a predicate.
 */
using System;
using System.Collections.Generic;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public interface ILikeOnItemNoteActivityFinder
    {
        ActivityData Find(IEnumerable<ActivityData> activities, Guid itemNoteId, string likerId);
        bool ActivityPredicate(ActivityData activity, Guid itemNoteId, string likerId);
    }
}

/*
 * Contract locating a category note's ActivityData in a sequence by note id, with the matching
 * test exposed as a separate predicate.
 */
using System;
using System.Collections.Generic;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public interface INoteOnItemCategoryActivityFinder
    {
        ActivityData Find(IEnumerable<ActivityData> activities, Guid categoryNoteId);
        bool ActivityPredicate(ActivityData activity, Guid categoryNoteId);
    }
}

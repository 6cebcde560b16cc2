/*
 * Contract locating a role note's ActivityData in a sequence by note id, with the matching test
 * exposed as a predicate.
 */
using System;
using System.Collections.Generic;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public interface INoteOnRoleRoleActivityFinder
    {
        ActivityData Find(IEnumerable<ActivityData> activities, Guid roleNoteId);
        bool ActivityPredicate(ActivityData activity, Guid roleNoteId);
    }
}

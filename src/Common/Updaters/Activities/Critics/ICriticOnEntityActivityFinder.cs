/*
 * Contract locating the ActivityData for a critic id in a sequence, with the matching test exposed
 * separately as a predicate.
 */
using System;
using System.Collections.Generic;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities.Critics
{
    public interface ICriticOnEntityActivityFinder
    {
        ActivityData Find(IEnumerable<ActivityData> activities, Guid criticId);
        bool ActivityPredicate(ActivityData activity, Guid criticId);
    }
}

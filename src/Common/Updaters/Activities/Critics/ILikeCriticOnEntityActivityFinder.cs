/*
 * Contract finding the like-on-critic activity in a sequence by critic id and liker id together,
 * with the matching test exposed as a predicate.
 */
using System;
using System.Collections.Generic;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities.Critics
{
    public interface ILikeCriticOnEntityActivityFinder
    {
        ActivityData Find(IEnumerable<ActivityData> activities, Guid criticId, string likerId);
        bool ActivityPredicate(ActivityData activity, Guid criticId, string likerId);
    }
}

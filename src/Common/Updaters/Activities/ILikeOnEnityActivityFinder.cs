/*
 * Contract finding a like activity by element id and liker id in a sequence, exposing the same
 * matching test as a predicate.
 */
using System.Collections.Generic;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public interface ILikeOnEnityActivityFinder
    {
        ActivityData Find(IEnumerable<ActivityData> activities, string elementId, string likerId);
        bool ActivityPredicate(ActivityData activity, string elementId, string likerId);
    }
}

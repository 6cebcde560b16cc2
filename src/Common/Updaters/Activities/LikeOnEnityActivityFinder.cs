/*
 * Returns the first activity that a subclass's predicate accepts for a given element and liker, so
 * each subclass only defines the match test.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public abstract class LikeOnEnityActivityFinder : ILikeOnEnityActivityFinder
    {
        public abstract bool ActivityPredicate(ActivityData activity, string elementId, string likerId);

        public ActivityData Find(IEnumerable<ActivityData> activities, string elementId, string likerId)
        {
            // A null list yields null instead of an exception.
            if (activities == null)
            {
                return null;
            }

            return activities.FirstOrDefault(a => ActivityPredicate(a, elementId, likerId));
        }
    }
}

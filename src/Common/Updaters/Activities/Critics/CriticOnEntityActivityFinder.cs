/*
 * Returns the first activity that is a critic activity with the given critic id, or null for a
 * null list or no match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities.Critics
{
    public class CriticOnEntityActivityFinder : ICriticOnEntityActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, Guid criticId)
        {
            if (activities == null) return null;
            return activities.FirstOrDefault(a => ActivityPredicate(a, criticId));
        }

        public bool ActivityPredicate(ActivityData activity, Guid criticId)
        {
            var critic = activity as IActivityCritic;
            // Non-critic activities give a null id here, and null never equals a Guid, so they are
            // skipped.
            return critic?.CriticId == criticId;
        }
    }
}

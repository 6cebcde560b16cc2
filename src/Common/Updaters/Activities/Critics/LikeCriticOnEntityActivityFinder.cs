/*
 * Returns the first activity that is a like on a critic matching both the critic id and the liker,
 * or null for a null list or no match.
 */
using Common.Datas.CollectionFactories.Activities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Updaters.Activities.Critics
{
    public class LikeCriticOnEntityActivityFinder : ILikeCriticOnEntityActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, Guid criticId, string likerId)
        {
            if(activities == null) return null;
            return activities.FirstOrDefault(a => ActivityPredicate(a, criticId, likerId));
        }

        public bool ActivityPredicate(ActivityData activity, Guid criticId, string likerId)
        {
            var like = activity as ILikeActivityCritic;
            // The null check runs first, so activities of other types are skipped before their
            // fields are read.
            return like != null && like.CriticId == criticId && like.Liker == likerId;
        }
    }
}

/*
 * Base for finders that locate a like-on-note activity in a list. Subclasses define matching in
 * ActivityPredicate, and Find returns the first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public abstract class LikeOnItemNoteActivityFinder : ILikeOnItemNoteActivityFinder
    {
        public abstract bool ActivityPredicate(ActivityData activity, Guid itemNoteId, string likerId);

        public ActivityData Find(IEnumerable<ActivityData> activities, Guid itemNoteId, string likerId)
        {
            // A null list yields null instead of throwing, the same result as no match.
            if (activities == null)
            {
                return null;
            }

            return activities.FirstOrDefault(a => ActivityPredicate(a, itemNoteId, likerId));
        }
    }
}

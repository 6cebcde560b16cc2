/*
 * Returns the first ReactionOnCommentRoleNoteData with the given reaction id, or null for a null
 * list or no match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;
using Common.Suggestions;

namespace Common.Updaters.Activities
{
    public class ReactionOnCommentRoleNoteActivityFinder : IReactionActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, Guid reactionId)
        {
            if(activities == null) return null;
            return activities.FirstOrDefault(a => ActivityPredicate(a, reactionId));
        }

        public bool ActivityPredicate(ActivityData activity, Guid reactionId)
        {
            var reaction = activity as ReactionOnCommentRoleNoteData;
            // Activities of other types cast to null, giving a null id that never equals the Guid.
            return reaction?.ReactionId == reactionId;
        }
    }
}

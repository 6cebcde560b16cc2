/*
 * Finds a ReactionOnCommentMovieData activity by reaction id alone; Find returns the first match,
 * or null when there is none or the list is null. Activities of other types never match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public class ReactionOnCommentMovieActivityFinder : IReactionActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, Guid reactionId)
        {
            if (activities == null)
            {
                return null;
            }

            return activities.FirstOrDefault(a => ActivityPredicate(a, reactionId));
        }
        public bool ActivityPredicate(ActivityData activity, Guid reactionId)
        {
            if (activity is ReactionOnCommentMovieData item)
            {
                return item.ReactionId == reactionId;
            }

            return false;
        }
    }
}

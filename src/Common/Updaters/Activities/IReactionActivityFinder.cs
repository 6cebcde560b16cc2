/*
 * Declares a finder locating a reaction's ActivityData by reaction id, with its predicate exposed,
 * and an enumeration of category note, movie and role note reaction kinds.
 */
using System;
using System.Collections.Generic;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public interface IReactionActivityFinder
    {
        ActivityData Find(IEnumerable<ActivityData> activities, Guid reactionId);
        bool ActivityPredicate(ActivityData activity, Guid reactionId);
    }
    public enum ReactionActivityType
    {
        CategoryNote,
        Movie,
        RoleNote
    }
}

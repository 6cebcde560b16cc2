/*
 * Finds an activity by role note id with no liker check: any INoteRolable whose RoleNote equals
 * the Guid matches, and Find returns the first such activity, or null when none matches or the
 * list is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public class NoteOnMovieRoleActivityFinder : INoteOnRoleRoleActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, Guid roleNoteId)
        {
            if (activities == null)
            {
                return null;
            }

            return activities.FirstOrDefault(a => ActivityPredicate(a, roleNoteId));
        }
        public bool ActivityPredicate(ActivityData activity, Guid roleNoteId)
        {
            if (activity is INoteRolable item)
            {
                return item.RoleNote == roleNoteId;
            }

            return false;
        }

    }
}

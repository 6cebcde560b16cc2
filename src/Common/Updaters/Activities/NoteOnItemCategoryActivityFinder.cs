/*
 * Finds an activity by category note id alone, with no liker check: any activity implementing
 * INoteCategoryable matches when its CategoryNoteId equals the given Guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public class NoteOnItemCategoryActivityFinder : INoteOnItemCategoryActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, Guid categoryNoteId)
        {
            // A null list yields null.
            if (activities == null)
            {
                return null;
            }

            // When several activities match, only the first in enumeration order is returned.
            return activities.FirstOrDefault(a => ActivityPredicate(a, categoryNoteId));
        }

        public bool ActivityPredicate(ActivityData activity, Guid categoryNoteId)
        {
            if (activity is INoteCategoryable item)
            {
                return item.CategoryNoteId == categoryNoteId;
            }

            return false;
        }
    }
}

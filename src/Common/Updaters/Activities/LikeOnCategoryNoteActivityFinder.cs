/*
 * Matches a stored activity to a like on a category note: only activities implementing
 * ILikeCategoryNotable with the same note id and liker id match.
 */
using Common.Datas.CollectionFactories.Activities;
using System;

namespace Common.Updaters.Activities
{
    public class LikeOnCategoryNoteActivityFinder : LikeOnItemNoteActivityFinder
    {
        public override bool ActivityPredicate(ActivityData activity, Guid categoryNoteId, string likerId)
        {
            if (activity is ILikeCategoryNotable item)
            {
                return item.CategoryNoteId == categoryNoteId && item.LikerId == likerId;
            }

            return false;
        }
    }
}

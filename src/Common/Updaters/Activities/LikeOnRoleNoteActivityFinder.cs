/*
 * Accepts any activity implementing ILikeRoleNotable whose role note and liker id both match;
 * unlike the string-keyed like finders, the target is a Guid.
 */
using System;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public class LikeOnRoleNoteActivityFinder : LikeOnItemNoteActivityFinder
    {
        public override bool ActivityPredicate(ActivityData activity, Guid itemNoteId, string likerId)
        {

            if (activity is ILikeRoleNotable item)
            {
                return item.RoleNote == itemNoteId && item.LikerId == likerId;
            }

            return false;
        }
    }
}

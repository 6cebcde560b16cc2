/*
 * Accepts a LikeOnSeasonData activity only when both its season id and liker id equal the given
 * values; any other activity type never matches.
 */
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public class LikeOnSeasonActivityFinder : LikeOnEnityActivityFinder
    {
        public override bool ActivityPredicate(ActivityData activity, string elementId, string likerId)
        {
            if (activity is LikeOnSeasonData item)
            {
                return item.SeasonId == elementId && item.LikerId == likerId;
            }

            return false;
        }
    }
}

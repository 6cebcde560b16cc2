/*
 * Accepts a LikeOnSeriesData activity only when both its series id and liker id equal the given
 * values; any other activity type never matches.
 */
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public class LikeOnSeriesActivityFinder : LikeOnEnityActivityFinder
    {
        public override bool ActivityPredicate(ActivityData activity, string elementId, string likerId)
        {
            if (activity is LikeOnSeriesData item)
            {
                return item.SeriesId == elementId && item.LikerId == likerId;
            }

            return false;
        }
    }
}

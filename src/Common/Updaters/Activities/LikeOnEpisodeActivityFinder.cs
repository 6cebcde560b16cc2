/*
 * Accepts a LikeOnEpisodeData activity only when both its episode id and liker id equal the given
 * values; any other activity type never matches.
 */
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public class LikeOnEpisodeActivityFinder : LikeOnEnityActivityFinder
    {
        public override bool ActivityPredicate(ActivityData activity, string elementId, string likerId)
        {
            if (activity is LikeOnEpisodeData item)
            {
                return item.EpisodeId == elementId && item.LikerId == likerId;
            }

            return false;
        }
    }
}

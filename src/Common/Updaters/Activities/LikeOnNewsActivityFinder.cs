/*
 * Finds the first LikeOnNewsData activity whose news id and liker id both match, or null. It
 * implements the finder interface directly rather than extending LikeOnEnityActivityFinder, so
 * Find repeats that class's handling here.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;


namespace Common.Updaters.Activities
{
    public class LikeOnNewsActivityFinder :  ILikeOnEnityActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, string newsId, string likerId)
        {
            // A null list yields null instead of an exception.
            if (activities == null)
            {
                return null;
            }

            return activities.FirstOrDefault(a => ActivityPredicate(a, newsId, likerId));
        }

        public bool ActivityPredicate(ActivityData activity, string newsId, string likerId)
        {
            if (activity is LikeOnNewsData item)
            {
                return item.NewsId == newsId && item.LikerId == likerId;
            }

            return false;
        }
    }
}

/*
 * Accepts a LikeOnMovieData activity only when both its movie id and liker id equal the given
 * values; any other activity type never matches.
 */
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public class LikeOnMovieActivityFinder : LikeOnEnityActivityFinder
    {
        public override bool ActivityPredicate(ActivityData activity, string movieId, string likerId)
        {
            if (activity is LikeOnMovieData item)
            {
                return item.MovieId == movieId && item.LikerId == likerId;
            }

            return false;
        }
    }
}

/*
 * Matches a user's add-as-favorite activity for one movie in a sequence of activities.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public class AddAsFavoriteMovieActivityFinder : IMovieActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, string movieId)
        {
            // Returns the first match. Returns null when the sequence is null, is empty, or holds
            // no favorite entry for movieId.
            return activities?.FirstOrDefault(a => ActivityPredicate(a, movieId));
        }

        public bool ActivityPredicate(ActivityData activity, string movieId)
        {
            var movieActivity = activity as AddAsFavoriteMovieData;
            if (movieActivity != null)
            {
                return movieActivity.MovieId == movieId;
            }
            return false;
        }
    }
}

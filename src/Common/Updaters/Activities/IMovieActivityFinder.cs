/*
 * Declares a finder locating a movie's ActivityData by movie id, with its predicate exposed, and
 * an enumeration of three movie list activity kinds.
 */
using System.Collections.Generic;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public interface IMovieActivityFinder
    {
        ActivityData Find(IEnumerable<ActivityData> activities, string movieId);
        bool ActivityPredicate(ActivityData activity, string movieId);
    }
    public enum MovieActivityFinder
    {
        AddAsFavorite,
        AddAsMovieAreadyWatched,
        AddAsMovieToWatch,
    }
}

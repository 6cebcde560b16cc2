/*
 * Contract that maps a sequence of IMovieLinkable movies to a sequence of IActorWithMovieLiked
 * results.
 */
using System.Collections.Generic;
using Common.SharedObject.Cinemas;

namespace Common.Suggestions.Movies.FavoritesActors
{
    public interface IFavoritesActorsBuider
    {
        IEnumerable<IActorWithMovieLiked> GetActors(IEnumerable<IMovieLinkable> movies);
    }
}

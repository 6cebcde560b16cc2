/*
 * Extends IActorLiked with a list of ActorWithMovieLikedItem entries; the property has no setter,
 * but the returned list itself can be changed.
 */
using System.Collections.Generic;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;

namespace Common.Suggestions.Movies.FavoritesActors
{
    public interface IActorWithMovieLiked : IActorLiked
    {
        List<ActorWithMovieLikedItem> Movies { get; }
    }
}

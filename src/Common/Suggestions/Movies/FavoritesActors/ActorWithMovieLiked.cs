/*
 * Pairs an ActorBase with a list of ActorWithMovieLikedItem entries, serialized as a data
 * contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;

namespace Common.Suggestions.Movies.FavoritesActors
{
    [Serializable, DataContract]
    public class ActorWithMovieLiked : IActorWithMovieLiked
    {
        /// <summary>
        /// Keeps the actor as given, with no null check, and starts Movies empty so callers can add
        /// items.
        /// </summary>
        public ActorWithMovieLiked(ActorBase actor)
        {
            Actor = actor;
            Movies = new List<ActorWithMovieLikedItem>();
        }

        [DataMember]
        public ActorBase Actor { get; set; }

        [DataMember]
        public List<ActorWithMovieLikedItem> Movies { get; set; }
    }
}

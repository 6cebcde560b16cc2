/*
 * Narrows PersonBase to actors and lets an existing PersonBase be copied into one. Actor is
 * registered here as its known subtype.
 */
using System;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.PersonBases
{
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    [BsonKnownTypes(typeof(Actor))]
    [KnownType(typeof(Actor))]
    public class ActorBase : PersonBase
    {
        public ActorBase()
        {
        }

        /// <summary>
        /// Copies only Id, FullName, Link and Photo, so SearchPertinence stays 0. A null person
        /// throws ArgumentNullException before anything is set.
        /// </summary>
        public ActorBase(PersonBase person)
        {
            if (person == null)
            {
                throw new ArgumentNullException(nameof(person));
            }

            Id = person.Id;
            FullName = person.FullName;
            Link = person.Link;
            Photo = person.Photo;
        }
    }
}

/*
 * A liked entry for an actor's role. Actor is a read-only alias of Person that MongoDB skips, so
 * only Person is stored.
 */
using System;
using System.Runtime.Serialization;
using Common.SharedObject.PersonBases;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.Conversations
{
    [Serializable]
    [DataContract]
    public class RoleLiked : ElementBaseLiked, IRoleLiked
    {
        [DataMember]
        public ActorBase Person { get; set; }

        [BsonIgnore]
        public ActorBase Actor
        {
            get { return Person; }
        }
    }
}

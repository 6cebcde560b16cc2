/*
 * Extends ActorBase with a RoleEntity and an EvaluatedElement. ActorBase registers it as a known
 * type, so a stored Actor reads back as an Actor.
 */
using System;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.PersonBases
{
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    public class Actor : ActorBase
    {
        [DataMember]
        public RoleEntity RoleEntity { get; set; }

        [DataMember]
        public EvaluatedElement EvaluateElement { get; set; }
    }
}

/*
 * Adds no members to PersonBase, which lists it as a known type so it deserializes as itself.
 */
using System;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.PersonBases.TechnicianMembers
{
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    public class ArtisticDirector : PersonBase
    {
    }
}

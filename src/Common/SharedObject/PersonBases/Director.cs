/*
 * Adds no members to PersonBase, which registers it as a known type.
 */
using System;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.PersonBases
{
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    public class Director : PersonBase
    {
    }
}

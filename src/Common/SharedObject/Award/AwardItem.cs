/*
 * Declares a member-less award type that is marked for serialization and MongoDB storage, and
 * ignores unknown fields when stored documents are read.
 */
using System;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.Award
{
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    public class AwardItem
    {
    }
}

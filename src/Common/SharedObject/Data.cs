/*
 * Abstract base for stored documents. Id is a string in code but is stored as a MongoDB ObjectId.
 * GetName defaults to the Id and GetLink defaults to null until a subclass overrides them.
 */
using System;
using System.Runtime.Serialization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject
{
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    public abstract class Data
    {
        [DataMember]
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        public string Id { get; set; }

        public virtual string GetName()
        {
            return Id;
        }

        public virtual string GetLink()
        {
            return null;
        }
    }
}

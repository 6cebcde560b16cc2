using System;
using System.Runtime.Serialization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.Datas.CollectionFactories.Users
{
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    public class UserTracking
    {
        [DataMember]
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        public string Id { get; set; }

        [DataMember]
        public string UserId { get; set; }
    }
}

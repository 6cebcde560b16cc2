/*
 * A serializable label paired with a count. Unknown stored fields are ignored when it is read from
 * MongoDB.
 */
using System;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject
{
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    public class DeepTags
    {
        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public int CountIteration { get; set; }
    }
}

using System;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject
{
    /// <summary>A tag found in the texts about a movie, with the number of times it was found.</summary>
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

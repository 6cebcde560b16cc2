/*
 * Serializable pair of a note and its source name; unknown BSON fields are ignored on read.
 */
using System;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject
{
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    public class ExternalNote
    {
        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public double Note { get; set; }
    }
}

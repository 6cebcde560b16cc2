using System;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject
{
    /// <summary>The note given to a movie by another site.</summary>
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    public class ExternalNote
    {
        /// <summary>The name of the site that gave the note.</summary>
        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public double Note { get; set; }
    }
}

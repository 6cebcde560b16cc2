/*
 * Serializable record of a projection room by name, with a favorite flag and a count of how often
 * it was consulted.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [Serializable]
    [DataContract]
    public class FavoriteProjectionRoom
    {
        [DataMember]
        public bool IsFavorite { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public long ConsultedCount { get; set; }
    }
}

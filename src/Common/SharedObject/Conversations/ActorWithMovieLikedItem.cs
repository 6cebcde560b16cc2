/*
 * A serializable data contract that pairs a movie's id, link and name with a pattern string, and
 * has no logic.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [Serializable, DataContract]
    public class ActorWithMovieLikedItem
    {
        [DataMember]
        public string MovieId { get; set; }

        [DataMember]
        public string MovieLink { get; set; }

        [DataMember]
        public string MovieName { get; set; }

        [DataMember]
        public string Pattern { get; set; }
    }
}

using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    /// <summary>
    /// A movie where the user liked an actor's role.
    /// </summary>
    [Serializable, DataContract]
    public class ActorWithMovieLikedItem
    {
        [DataMember]
        public string MovieId { get; set; }

        [DataMember]
        public string MovieLink { get; set; }

        [DataMember]
        public string MovieName { get; set; }

        /// <summary>
        /// Pattern of the role liked.
        /// </summary>
        [DataMember]
        public string Pattern { get; set; }
    }
}

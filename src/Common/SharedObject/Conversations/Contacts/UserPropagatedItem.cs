/*
 * Records that a movie URL was propagated to a user, along with the state of that propagation.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations.Contacts
{
    [Serializable, DataContract]
    public class UserPropagatedItem
    {
        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string MovieUrl { get; set; }

        [DataMember]
        public UserPropagatedItemState State { get; set; }
    }
}

/*
 * Records one invited user's identifier together with the invitation's progress type.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations.Contacts
{
    [Serializable, DataContract]
    public class UserInvitedItem
    {
        [DataMember]
        public string UserIdentifier { get; set; }

        [DataMember]
        public UserInvitedProgressType Type { get; set; }
    }
}

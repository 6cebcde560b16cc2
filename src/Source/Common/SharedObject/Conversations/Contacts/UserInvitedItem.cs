using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations.Contacts
{
    [Serializable, DataContract]
    public class UserInvitedItem
    {
        /// <summary>
        /// Email or phone number of the invited person.
        /// </summary>
        [DataMember]
        public string UserIdentifier { get; set; }

        [DataMember]
        public UserInvitedProgressType Type { get; set; }
    }
}

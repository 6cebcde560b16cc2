/*
 * Records whether a propagated item was received, sent or neither, and carries both the
 * DataContract and the Serializable attributes.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations.Contacts
{
    [DataContract]
    [Serializable]
    public enum UserPropagatedItemState
    {
        [EnumMember]
        none,
        [EnumMember]
        received,
        [EnumMember]
        sent
    }
}

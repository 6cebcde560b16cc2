/*
 * Invited is 1 and Registered is 2; no member is 0, so a default value matches neither.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations.Contacts
{
    [DataContract]
    public enum UserInvitedProgressType
    {
        [EnumMember]
        Invited = 1,
        [EnumMember]
        Registered = 2
    }
}

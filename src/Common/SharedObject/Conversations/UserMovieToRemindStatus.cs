/*
 * Reminder statuses are declared from ReadyToActivate (0) to Closed (6), so ReadyToActivate is the
 * default value of an unset field.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public enum UserMovieToRemindStatus
    {
        [EnumMember]
        ReadyToActivate,
        [EnumMember]
        Activated,
        [EnumMember]
        ReadyToRemind,
        [EnumMember]
        Suggested,
        [EnumMember]
        Wacthing,
        [EnumMember]
        Wacthed,
        [EnumMember]
        Closed
    }
}

/*
 * Film statuses run from None to Cancelled. None is 0 and so is the default value.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract, Flags]
    public enum FilmStatus
    {
        [EnumMember]
        None,
        [EnumMember]
        InProgress,
        [EnumMember]
        Upcoming,
        [EnumMember]
        Finished,
        [EnumMember]
        Cancelled
    }
}

/*
 * Marks an award as appointed or won; values serialize by member name.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public enum AwardType
    {
        [EnumMember]
        appointed,
        [EnumMember]
        won
    }
}

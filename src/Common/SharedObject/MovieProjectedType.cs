/*
 * Names which projected movies to list. None comes last, so ThisWeek is 0 and is the default
 * value.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public enum MovieProjectedType
    {
        [EnumMember]
        ThisWeek,
        [EnumMember]
        AlwaysProjected,
        [EnumMember]
        MostConsulted,
        [EnumMember]
        None
    }
}

/*
 * Rates a movie opinion as Excellent, JustGood or Bad. None comes first, so a default value means
 * no opinion.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Critics
{
    [DataContract]
    public enum MovieOpinionEnum
    {
        [EnumMember]
        None,
        [EnumMember]
        Excellent,
        [EnumMember]
        JustGood,
        [EnumMember]
        Bad
    }
}

/*
 * Distinguishes system-liked categories from movie tags, and carries both the DataContract and the
 * Serializable attributes.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    [Serializable]
    public enum ElementSystemLikedType
    {
        [EnumMember]
        Category,
        [EnumMember]
        TagForMovies
    }
}

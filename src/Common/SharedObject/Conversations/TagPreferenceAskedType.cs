/*
 * Says whether a preference question concerned a tag or a category.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public enum TagPreferenceAskedType
    {
        [EnumMember]
        Tag,
        [EnumMember]
        Category
    }
}

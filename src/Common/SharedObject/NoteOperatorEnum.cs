/*
 * Comparison operators for notes: equal, greater than and less than. Equal is 0 and is the default
 * value.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public enum NoteOperatorEnum
    {
        [EnumMember]
        Equal,
        [EnumMember]
        GreatThan,
        [EnumMember]
        LessThan
    }
}

/*
 * Offers five note choices from Monumental to Mediocre. Like the other data-contract enums here,
 * they serialize by member name rather than by number.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public enum NoteOptionsChoiceType
    {
        [EnumMember]
        Monumental,
        [EnumMember]
        Excellent,
        [EnumMember]
        ItGoes,
        [EnumMember]
        Bad,
        [EnumMember]
        Mediocre
    }
}

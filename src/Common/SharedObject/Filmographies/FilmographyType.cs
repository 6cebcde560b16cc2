/*
 * Serializable flags enumeration of filmography roles; each value is a distinct power of two, so
 * roles combine, for example Director | Actor gives 3.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Filmographies
{
    [DataContract]
    [Flags]
    public enum FilmographyType
    {
        [EnumMember]
        Director = 1,
        [EnumMember]
        Actor = 2,
        [EnumMember]
        ScriptWriter = 4,
        [EnumMember]
        Producer = 8,
        [EnumMember]
        Music = 16,
        [EnumMember]
        Participant = 32
    }
}

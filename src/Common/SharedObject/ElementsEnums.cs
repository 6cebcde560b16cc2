/*
 * Declares video kinds, photo kinds and the aspects of a film that can be evaluated, all
 * serialized by member name.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    /// <summary>
    /// Video kinds from none through extract.
    /// </summary>
    [DataContract, Flags]
    public enum VideoType
    {
        [EnumMember]
        none,
        [EnumMember]
        teaser,
        [EnumMember]
        trailer,
        [EnumMember]
        emission,
        [EnumMember]
        extract
    }

    /// <summary>
    /// Photo kinds: a poster or an image.
    /// </summary>
    [DataContract, Flags]
    public enum PhotoType
    {
        [EnumMember]
        poster,
        [EnumMember]
        image
    }

    /// <summary>
    /// General comes first and is 0, so a default EvaluateElementType means General. The other
    /// eleven members name specific aspects, from scenario and effects to acting, genres and
    /// themes.
    /// </summary>
    [DataContract]
    public enum EvaluateElementType
    {
        [EnumMember]
        General,
        [EnumMember]
        Scenario,
        [EnumMember]
        ActionEffect,
        [EnumMember]
        SpecialEffects,
        [EnumMember]
        ActorGames,
        [EnumMember]
        Comedy,
        [EnumMember]
        Thriller,
        [EnumMember]
        Animation,
        [EnumMember]
        Horror,
        [EnumMember]
        Romance,
        [EnumMember]
        LoveTriangle,
        [EnumMember]
        Drug
    }
}

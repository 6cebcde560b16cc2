/*
 * Holds two news enums: the kind of a news item, with None as its last member, and the news
 * source.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.ENews
{
    [DataContract]
    public enum NewsType
    {
        [EnumMember]
        Shooting,
        [EnumMember]
        Stars,
        [EnumMember]
        BoxOffice,
        [EnumMember]
        ProgrammTV,
        [EnumMember]
        Unusual,
        [EnumMember]
        None
    }

    /// <summary>
    /// The two news sources, each serialized by member name.
    /// </summary>
    [DataContract]
    public enum NewsProviderType
    {
        [EnumMember]
        Allocine,
        [EnumMember]
        CommeauCinema
    }
}

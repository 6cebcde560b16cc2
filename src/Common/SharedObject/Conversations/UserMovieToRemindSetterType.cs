/*
 * Names where a movie reminder came from. None is -1, so the next member, RemindMustToSeeSource,
 * takes 0 and is the default value, and the count ends with OnDisplayMovieSource at 6.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public enum UserMovieToRemindSetterType
    {
        [EnumMember]
        None = -1,
        [EnumMember]
        RemindMustToSeeSource,
        [EnumMember]
        ToWatchReportSource,
        [EnumMember]
        FavoriteMovieSource,
        [EnumMember]
        SharedMovieSource,
        [EnumMember]
        ConsultedMovieSource,
        [EnumMember]
        NotifiedMovieSource,
        [EnumMember]
        OnDisplayMovieSource
    }
}

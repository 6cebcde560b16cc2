/*
 * Lists film states and actions, running from must-see and not-interested through
 * seen-with-verdict levels to proposed, consulted, noted, liked and reaction.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public enum ElementFilmType
    {
        /// <summary>
        /// Values follow declaration order from 0, so MustToSee is 0 and is the default value.
        /// Inserting a member mid-list renumbers every later one, though data contracts serialize
        /// by name.
        /// </summary>
        [EnumMember]
        MustToSee,
        [EnumMember]
        ToSeeMaybe,
        [EnumMember]
        NotInterested,
        [EnumMember]
        NotInterestedArchived,
        [EnumMember]
        AreadySeen,
        [EnumMember]
        AlreadySeenAndMyFavorite,
        [EnumMember]
        AlreadySeenAndLoved,
        [EnumMember]
        AlreadySeenAndLiked,
        [EnumMember]
        NotReallyLike,
        [EnumMember]
        SeenAndHated,
        [EnumMember]
        Archived,
        [EnumMember]
        Proposed,
        [EnumMember]
        MustToSeeInTheater,
        [EnumMember]
        AskForAdvice,
        [EnumMember]
        Consulted,
        [EnumMember]
        Noted,
        [EnumMember]
        Liked,
        [EnumMember]
        DisLiked,
        [EnumMember]
        Reaction
    }
}

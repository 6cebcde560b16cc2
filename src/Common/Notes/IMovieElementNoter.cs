/*
 * Declares the noting contract for movie elements, the enum naming the two element kinds that can
 * be noted, and a builder for RoleLiked entries. Note returns the ElementBaseLiked it produces.
 * Every other noter method names its target note or comment by Guid.
 */
using Common.SharedObject;
using Common.SharedObject.Conversations;
using System;
using System.Runtime.Serialization;

namespace Common.Notes
{
    /// <summary>
    /// Serialized by member name, so renaming Category or Actor changes the value written to and
    /// read from data contracts.
    /// </summary>
    [DataContract]
    public enum ElementNoterType
    {
        [EnumMember]
        Category,
        [EnumMember]
        Actor
    }

    public interface IMovieElementNoter
    {
        /// <summary>
        /// The element id is nullable here, unlike in the other noter methods, and the pattern
        /// comes with a params array of extra arguments.
        /// </summary>
        ElementBaseLiked Note(Guid? elementId, int degree, string pattern, params object[] args);

        void AddDescriptionToNote(Guid elementId, string description);

        void LikeNote(Guid elementId, string liker);

        void DisLikeNote(Guid elementId, string liker);

        LocalComment AddCommentToNote(Guid elementId, string commentator, string comment);

        /// <summary>
        /// Takes the parent's id and the comment's id but no element id, unlike
        /// RemoveCommentFromComment.
        /// </summary>
        void RemoveCommentFromNote(Guid commentParentId, Guid commentId);

        void LikeComment(Guid elementId, Guid commentId, string liker);

        void DisLikeComment(Guid elementId, Guid commentId, string liker);

        LocalComment AddCommentToComment(Guid elementId, Guid commentId, string commentator, string comment);

        void RemoveCommentFromComment(Guid elementId, Guid commentParentId, Guid commentId);
    }

    /// <summary>
    /// Builds a RoleLiked for a user on a given Cinema movie from a degree, a pattern and an actor
    /// link.
    /// </summary>
    public interface IRoleLikedBuilder
    {
        RoleLiked Build(UserConversations user, Guid? elementId, 
            Common.SharedObject.Cinemas.Cinema movie, int degree, string pattern, string actorLink);
    }
}

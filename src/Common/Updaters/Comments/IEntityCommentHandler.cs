/*
 * Declares a serializable enumeration of commentable entity kinds and a handler that adds and
 * removes comments and replies on an entity, returning the created LocalComment.
 */
using System;
using System.Runtime.Serialization;
using Common.SharedObject;

namespace Common.Updaters.Comments
{
    [DataContract]
    public enum EntityCommentHandlerType
    {
        [EnumMember]
        Movie,
        [EnumMember]
        Series,
        [EnumMember]
        Person,
        [EnumMember]
         Comment,
        [EnumMember]
        News
    }
    public interface IEntityCommentHandler
    {
        LocalComment AddComment(string identifier, string entityId, string comment);
        void Remove( Guid id, string entityId);
        /// <summary>
        /// Replies are placed under the parent comment Guid within the entity; removing one needs
        /// the reply id, its parent id and the entity id.
        /// </summary>
        LocalComment AddCommentToComment(string entityId,  Guid commentParentId,string  commentator, string comment);
        void RemoveCommentFromComment(Guid commentId,Guid commentParentId, string entityId);
    }
}

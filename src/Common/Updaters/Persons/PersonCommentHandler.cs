/*
 * Implements IEntityCommentHandler for persons, and every member throws NotSupportedException, so
 * no comment or reply can be added to or removed from a person through this class.
 */
using System;

using Common.SharedObject;
using Common.Updaters.Comments;

namespace Common.Updaters.Persons
{
    public class PersonCommentHandler : IEntityCommentHandler
    {
        public LocalComment AddComment(string identifier, string entityId, string comment)
        {
            throw new NotSupportedException();
        }

        public void Remove(Guid id, string entityId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Replies to comments are rejected the same way, whatever parent id or commentator is
        /// passed.
        /// </summary>
        public LocalComment AddCommentToComment(string entityId, Guid commentParentId, string commentator, string comment)
        {
            throw new NotSupportedException();
        }

        public void RemoveCommentFromComment(Guid commentId, Guid commentParentId, string entityId)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Contract adding and removing comments and replies on a season, addressed by series and season
 * ids, returning the created LocalComment.
 */
using System;
using Common.SharedObject;

namespace Common.Updaters._Series.Seasons
{
    public interface ISeasonCommentHandler
    {
        LocalComment AddComment(string entityId, string seasonId, string commentator, string comment);
        void Remove(Guid id, string entityId, string seasonId);
        LocalComment AddCommentToComment(string entityId, string seasonId, Guid commentParentId, string commentator,string comment);
        /// <summary>
        /// Takes the reply Guid first, then its parent's Guid.
        /// </summary>
        void RemoveCommentFromComment(Guid commentId, Guid commentParentId, string entityId, string seasonId);
    }
}

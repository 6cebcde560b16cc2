/*
 * Contract adding and removing comments and replies on an episode, addressed by series, season and
 * episode ids, returning the created LocalComment.
 */
using System;
using Common.SharedObject;

namespace Common.Updaters._Series.Seasons.Episodes
{
    public interface IEpisodeCommentHandler
    {
        LocalComment AddComment(string entityId, string seasonId, string episodeId, string commentator, string comment);
        void Remove(Guid id, string entityId, string seasonId, string episodeId);
        LocalComment AddCommentToComment(string entityId,  string seasonId, string episodeId, Guid commentParentId, string commentator, string comment);
        /// <summary>
        /// Removing a reply takes its own Guid first, then its parent's Guid, then the episode
        /// location.
        /// </summary>
        void RemoveCommentFromComment(Guid commentId, Guid commentParentId, string entityId, string seasonId, string episodeId);

    }
}

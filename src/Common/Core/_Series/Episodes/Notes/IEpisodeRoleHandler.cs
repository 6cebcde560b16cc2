/*
 * Contract for every action on a role note of one episode, located by series, season and episode
 * ids plus an actor string and the note Guid. Note returns the note record; the other calls add a
 * description, like, comment, reply and remove comments.
 */
using Common.SharedObject;
using Common.SharedObject.Conversations;
using System;

namespace Common.Core._Series.Episodes.Notes {
    public interface IEpisodeRoleHandler {
        /// <summary>
        /// Note and AddDescription name the actor parameter actorLink, while the later methods call
        /// it actorId; each sits in the same position after the episode id.
        /// </summary>
        ElementBaseLiked Note(string noter, string seriesId, string seasonId, string episodeId, string actorLink, Guid? noteElementId, double degree, string pattern);
        void AddDescription(string noter, string seriesId, string seasonId, string episodeId, string actorLink, Guid noteElementId, string commentDescription);
        /// <summary>
        /// noteElementId is a plain Guid from here on, nullable only in Note.
        /// </summary>
        void Like(string ownerNote, string seriesId, string seasonId, string episodeId, string actorId, Guid noteElementId, string liker, bool toLike);
        LocalComment Comment(string ownerNote, string seriesId, string seasonId, string episodeId, string actorId, Guid noteElementId, string commentator, string comment);
        /// <summary>
        /// No owner argument here, unlike RemoveCommentFromComment, and commentId comes last.
        /// </summary>
        void RemoveComment(string seriesId, string seasonId, string episodeId, string actorId, Guid noteElementId, Guid commentId);
        /// <summary>
        /// Nested reply: parentCommentId comes after the note id and before the commentator.
        /// </summary>
        LocalComment CommentToComment(string ownerNote, string seriesId, string seasonId, string episodeId, string actorId, Guid noteElementId, Guid parentCommentId, string commentator, string comment);
        void RemoveCommentFromComment(string ownerNote, string seriesId, string seasonId, string episodeId, string actorId, Guid noteElementId, Guid parentCommentId, Guid commentId);
    }
}

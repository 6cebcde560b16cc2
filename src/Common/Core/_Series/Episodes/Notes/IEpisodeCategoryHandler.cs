/*
 * Contract for every action on a category note of one episode, each call locating the episode by
 * series, season and episode ids and the note by its Guid. Note returns the note record; the other
 * calls add a description, like, comment, reply to a comment and remove comments.
 */
using Common.SharedObject;
using Common.SharedObject.Conversations;
using System;

namespace Common.Core._Series.Episodes.Notes
{
	public interface IEpisodeCategoryHandler
	{
		/// <summary>
		/// Only here is noteElementId nullable; each later method takes a plain Guid, so those
		/// calls need the note's id in hand.
		/// </summary>
		ElementBaseLiked Note				(string noter, string seriesId, string seasonId, string episodeId, Guid? noteElementId, double degree, string pattern, EvaluateElementType type);
		void AddDescription			(string noter, string seriesId, string seasonId, string episodeId, Guid noteElementId, string commentCritic);
		/// <summary>
		/// ownerNote comes first, while AddDescription starts with noter instead.
		/// </summary>
		void Like					(string ownerNote, string seriesId, string seasonId, string episodeId, Guid noteElementId, string liker, bool toLike);
		LocalComment Comment		(string ownerNote, string seriesId, string seasonId, string episodeId, Guid noteElementId, string commentator, string comment);
		/// <summary>
		/// Unlike RemoveCommentFromComment, this call takes no owner and puts commentId after the
		/// note id.
		/// </summary>
		void RemoveComment			(string seriesId, string seasonId, string episodeId, Guid noteElementId, Guid commentId);
		/// <summary>
		/// parentCommentId sits between the note id and the commentator, so callers must keep both
		/// Guids apart.
		/// </summary>
		LocalComment CommentToComment(string ownerNote, string seriesId, string seasonId, string episodeId, Guid noteElementId, Guid parentCommentId, string commentator, string comment);
		void RemoveCommentFromComment(string ownerNote, string seriesId, string seasonId, string episodeId, Guid noteElementId, Guid parentCommentId, Guid commentId);
	}
}

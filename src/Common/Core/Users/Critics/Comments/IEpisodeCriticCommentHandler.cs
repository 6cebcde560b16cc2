/*
 * Contract for comments on one critic of an episode, located by film, season and episode ids with
 * the critic's Guid. AddComment returns the new LocalComment, while Remove takes the comment's
 * Guid first and needs no owner or commentator.
 */
using Common.SharedObject;
using System;

namespace Common.Core.Users.Critics.Comments
{
    public interface IEpisodeCriticCommentHandler
	{
		LocalComment AddComment(string ownerCritic, string filmId, string seasonId, string episodeId, Guid criticId, string commentator, string comment);
		void Remove(Guid id, string filmId, string seasonId, string episodeId, Guid criticId);
	}
}

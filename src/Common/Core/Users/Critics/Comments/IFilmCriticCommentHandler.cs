/*
 * Contract for comments on one critic of a film: AddComment returns the new LocalComment, Remove
 * takes the comment Guid, film id and critic Guid.
 */
using Common.SharedObject;
using System;

namespace Common.Core.Users.Critics.Comments
{
	public interface IFilmCriticCommentHandler
	{
		LocalComment AddComment(string ownerCritic, string filmId, Guid criticId, string commentator, string comment);
		void Remove(Guid id, string filmId, Guid criticId);
	}
}

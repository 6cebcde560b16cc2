/*
 * Contract for comments on one critic of a season, located by film and season ids with the
 * critic's Guid; AddComment returns the new LocalComment and Remove takes the comment's Guid
 * first.
 */
using Common.SharedObject;
using System;

namespace Common.Core.Users.Critics.Comments
{
    public interface ISeasonCriticCommentHandler
    {
        LocalComment AddComment(string ownerCritic, string filmId, string seasonId, Guid criticId, string commentator, string comment);
        void Remove(Guid id, string filmId, string seasonId, Guid criticId);
    }
}

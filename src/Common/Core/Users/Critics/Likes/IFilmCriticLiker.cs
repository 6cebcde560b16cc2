/*
 * Liking contract for a film critic, taking owner, film id, critic Guid, liker and a toLike flag.
 */
using System;

namespace Common.Core.Users.Critics.Likes
{
	public interface IFilmCriticLiker
    {
        void Like(string ownerCritic, string filmId, Guid criticId, string liker, bool toLike);
    }
}

/*
 * Liking contract for a season critic; seasonId comes after liker, not next to filmId.
 */
using System;

namespace Common.Core.Users.Critics.Likes
{
	public interface ISeasonCriticLiker
	{
		void Like(string ownerCritic, string filmId, Guid criticId, string liker, string seasonId, bool toLike);
	}
}

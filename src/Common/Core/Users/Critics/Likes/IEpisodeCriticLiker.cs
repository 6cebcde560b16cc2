/*
 * Liking contract for an episode critic with a toLike flag; seasonId and episodeId come after
 * liker, unlike the comment handlers.
 */
using System;

namespace Common.Core.Users.Critics.Likes
{
    public interface IEpisodeCriticLiker
    {
        void Like(string ownerCritic, string filmId, Guid criticId, string liker, string seasonId, string episodeId, bool toLike);
    }
}

/*
 * Contract finding a user's critic record on an episode, located by film, season and episode ids
 * and the critic's Guid.
 */
using Common.SharedObject.Conversations;
using System;

namespace Common.Core.Users.Critics
{
    public interface IUserEpisodeCriticFinder
    {
        ElementBaseLiked Find(UserConversations user, string filmId, string seasonId, string episodeId, Guid criticId);
    }
}

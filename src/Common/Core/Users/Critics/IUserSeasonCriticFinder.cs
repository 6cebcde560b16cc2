/*
 * Contract finding a user's critic record on a season, located by film and season ids and the
 * critic's Guid.
 */
using Common.SharedObject.Conversations;
using System;

namespace Common.Core.Users.Critics
{
    public interface IUserSeasonCriticFinder
    {
        ElementBaseLiked Find(UserConversations user, string filmId, string seasonId, Guid criticId);
    }
}

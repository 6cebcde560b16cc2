/*
 * Contract finding a user's critic record on a film by film id and the critic's Guid.
 */
using Common.SharedObject.Conversations;
using System;

namespace Common.Core.Users.Critics
{
    public interface IUserFilmCriticFinder
    {
        ElementBaseLiked Find(UserConversations user, string filmId, Guid criticId);
    }
}

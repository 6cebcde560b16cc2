/*
 * Finds the critic a user holds for a season, matching the series and then the season by Id. A
 * null user throws; a missing series, season, list or critic returns null.
 */
using System;
using System.Linq;
using Common.SharedObject.Conversations;

namespace Common.Core.Users.Critics
{
    public class UserSeasonCriticFinder : IUserSeasonCriticFinder
    {
        public ElementBaseLiked Find(UserConversations user, string filmId, string seasonId, Guid criticId)
        {
            if (user == null) throw new ArgumentNullException("user");

            var critics = user.Series?.Elements?.FirstOrDefault(a => a.Series?.Id == filmId)?.SeasonLikeds?.FirstOrDefault(a => a.Season?.Id == seasonId)?.Critics;
           return critics?.Find(a => a.Id == criticId);
        }
    }
}

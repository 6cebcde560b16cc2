/*
 * Looks up the critic a user holds for one episode by walking the series, season and episode
 * entries by Id, taking the first match at each level. A null user throws; any missing level or
 * critic returns null.
 */
using System;
using System.Linq;
using Common.SharedObject.Conversations;

namespace Common.Core.Users.Critics
{
    public class UserEpisodeCriticFinder : IUserEpisodeCriticFinder
    {
        public ElementBaseLiked Find(UserConversations user, string filmId, string seasonId, string episodeId, Guid criticId)
        {

            if (user == null)
                throw new ArgumentNullException(nameof(user));
            return user.Series?.Elements?.FirstOrDefault(a => a.Series?.Id == filmId)?.SeasonLikeds?.FirstOrDefault(a => a.Season?.Id == seasonId)?.EpisodeLikeds?.FirstOrDefault(a => a.Episode?.Id == episodeId)?.Critics?.Find(a => a.Id == criticId);
        }
    }
}

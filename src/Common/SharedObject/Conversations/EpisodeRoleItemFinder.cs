/*
 * Finds a role in a user's liked series by walking series, season, episode and role in turn,
 * taking the first match by id at each level.
 */
using System;
using System.Linq;

namespace Common.SharedObject.Conversations
{
    public class EpisodeRoleItemFinder : IEpisodeRoleItemFinder
    {
        public RoleLiked Find(UserConversations user, string seriesId, string seasonId, string episodeId, Guid elementId)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }

            // Any missing collection or unmatched id along the chain yields null instead of
            // throwing; only a null user raises an exception.
            return user.Series?.Elements?.FirstOrDefault(a => a.Series?.Id == seriesId)
                ?.SeasonLikeds?.FirstOrDefault(a => a.Season?.Id == seasonId)?.EpisodeLikeds?.FirstOrDefault(a => a.Episode?.Id == episodeId)?.Roles?.FirstOrDefault(a => a.Id == elementId);
        }
    }
}

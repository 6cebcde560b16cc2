/*
 * Finds a RoleLiked for a user's episode by series, season, episode and element id.
 */
namespace Common.SharedObject.Conversations
{
    public interface IEpisodeRoleItemFinder
    {
        RoleLiked Find(UserConversations user, string seriesId, string seasonId, string episodeId, System.Guid elementId);
    }
}

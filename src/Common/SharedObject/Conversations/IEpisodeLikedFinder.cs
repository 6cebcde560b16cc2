/*
 * Finds a user's EpisodeLiked by series, season and episode id.
 */
namespace Common.SharedObject.Conversations
{
    public interface IEpisodeLikedFinder
    {
        EpisodeLiked Find(UserConversations user, string seriesId, string seasonId, string episodeId);
    }
}

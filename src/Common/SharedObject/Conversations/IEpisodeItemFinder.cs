/*
 * Finds a FilmItemLiked for a user's episode by series, season, episode and element id.
 */
namespace Common.SharedObject.Conversations
{
    public interface IEpisodeItemFinder
    {
        FilmItemLiked Find(UserConversations user, string seriesId, string seasonId, string episodeId, System.Guid elementId);
    }
}

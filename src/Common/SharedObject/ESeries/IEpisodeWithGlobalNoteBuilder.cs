/*
 * Builds an EpisodeWithUserGlobalNote from series and season ids, an episode and a user.
 */
using Common.SharedObject.Conversations;

namespace Common.SharedObject.ESeries
{
    public interface IEpisodeWithGlobalNoteBuilder
    {
        EpisodeWithUserGlobalNote Build(string seriesId, string seasonId, 
            Episode episode, UserConversations user);
    }
}

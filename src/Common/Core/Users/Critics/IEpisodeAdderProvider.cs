/*
 * Contract returning the liked episode record within a liked season that corresponds to a given
 * Episode.
 */
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;

namespace Common.Core.Users.Critics
{
    public interface IEpisodeAdderProvider {
        EpisodeLiked GetEpisode(SeasonLiked season, Episode episode);
    }
}

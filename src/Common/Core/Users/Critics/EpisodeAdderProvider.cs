/*
 * Returns the season's liked-episode entry for an episode, matched on Episode Id, creating the
 * EpisodeLikeds list if it is null and building a new entry through the container's
 * IEpisodeLikedFactory when none matches.
 */
using System.Linq;
using Common.Containers;
using Common.Factories;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using Unity;

namespace Common.Core.Users.Critics
{
    public class EpisodeAdderProvider : IAdderProvider, IEpisodeAdderProvider
    {
        public EpisodeLiked GetEpisode(SeasonLiked season, Episode episode)
        {
            // The null-conditional means entries with a null Episode never match.
            var episodeLiked = season.EpisodeLikeds?.FirstOrDefault(a=>a.Episode?.Id == episode.Id);
            if (episodeLiked == null)
            {
                season.EpisodeLikeds = season.EpisodeLikeds ?? new System.Collections.Generic.List<EpisodeLiked>();
                episodeLiked = Container.Resolve<IEpisodeLikedFactory>().Create(episode);
                season.EpisodeLikeds.Add(episodeLiked);
            }
            return episodeLiked;
        }
    }
}

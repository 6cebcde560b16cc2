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
            var eliked = season.EpisodeLikeds?.FirstOrDefault(a=>a.Episode?.Id == episode.Id);
            if (eliked == null)
            {
                season.EpisodeLikeds = season.EpisodeLikeds ?? new System.Collections.Generic.List<EpisodeLiked>();
                eliked = Container.Resolve<IEpisodeLikedFactory>().Create(episode);
                season.EpisodeLikeds.Add(eliked);
            }
            return eliked;
        }
    }
}

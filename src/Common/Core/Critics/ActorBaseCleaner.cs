/*
 * Walks a user's liked series down through seasons, episodes and roles, and replaces the Person of
 * every role with an ActorBase built from that Person. A null collection at any level is skipped
 * rather than treated as an error. The objects are changed in place and nothing is returned.
 */
using System.Collections.Generic;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;

namespace Common.Core.Critics
{
    public class ActorBaseCleaner : IActorBaseCleaner
    {
        public void Clean(ICollection<SeriesLiked> series)
        {
            if(series == null)
                return;

            foreach (var serie in series)
            {
                if(serie.SeasonLikeds == null)
                    continue;

                foreach (var season in serie.SeasonLikeds)
                {
                    if (season.EpisodeLikeds == null)
                        continue;

                    foreach (var episode in season.EpisodeLikeds)
                    {
                        if (episode.Roles == null)
                            continue;

                        foreach (var role in episode.Roles)
                        {
                            role.Person = new ActorBase(role.Person);
                        }
                    }
                }
            }
        }
    }
}

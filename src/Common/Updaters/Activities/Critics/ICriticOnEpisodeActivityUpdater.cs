/*
 * Contract adding a critic activity for an episode identified by series, season and episode ids.
 */
using System;

namespace Common.Updaters.Activities.Critics
{
    public interface ICriticOnEpisodeActivityUpdater
    {
        void Add(Guid criticId, string seriesId,string seasonId, string episodeId,string  userCritic);
    }
}

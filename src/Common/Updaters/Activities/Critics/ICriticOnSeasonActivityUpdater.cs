/*
 * Contract adding a critic activity for a season of a series.
 */
using System;

namespace Common.Updaters.Activities.Critics
{
    public interface ICriticOnSeasonActivityUpdater
    {
        void Add(Guid criticId, string seriesId,string seasonId,string userCritic);
    }
}

/*
 * Contract adding a critic activity for a film, with ICriticOnEnityType selecting its kind.
 */
using System;

namespace Common.Updaters.Activities.Critics
{
    public interface ICriticOnFilmActivityUpdater
    {
        void Add(Guid criticId, string filmId, string userCritic, ICriticOnEnityType type);
    }
}

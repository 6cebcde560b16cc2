/*
 * Contract that removes a critic activity given only the critic's identifier.
 */
using System;
using Common.SharedObject.Cinemas;

namespace Common.Updaters.Activities.Critics
{
    public interface ICriticOnEnityActivityUpdater
    {
        void Remove(Guid criticId);
    }
}

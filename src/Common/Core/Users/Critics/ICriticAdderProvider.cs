/*
 * Declares the critic lookup contract and a base class that gives each derived provider the shared
 * Unity container, fetched once at construction.
 */
using System;
using Common.Containers;
using Common.SharedObject.Conversations;
using Common.Updaters.Notes;
using Unity;

namespace Common.Core.Users.Critics
{
    public interface ICriticAdderProvider
    {
        ElementBaseLiked GetCritic(IUserFilmCriticable criticable, Guid criticId);
    }

    public abstract class IAdderProvider
    {
        protected readonly IUnityContainer Container;

        protected IAdderProvider()
        {
            Container = UnityContainerCommon.GetContainer();
        }
    }
}

/*
 * Base for classes that resolve services from the shared Unity container, captured once at
 * construction, and hand a user object to them through a constructor parameter override named
 * "user".
 */
using Common.Containers;
using Common.Factories;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.Updaters.Activities;
using Common.Updaters.Notes;
using Common.Updaters.Users;
using Unity;

namespace Common.Updaters.Movies
{
    public abstract class ItemLiker 
    {
        protected readonly IUnityContainer Container;

        protected ItemLiker()
        {
            Container = UnityContainerCommon.GetContainer();
        }

        protected ParameterOverride GetUserParameter(object user)
        {
            return new ParameterOverride("user", user);
        }
    }
}

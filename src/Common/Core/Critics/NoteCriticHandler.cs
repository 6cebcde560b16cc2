/*
 * Base for the critic handlers. Its constructor resolves the user provider, the user updater and
 * both critics builders from the shared Unity container. It keeps the container so subclasses can
 * resolve their own services and per-user objects later.
 */
using Common.Containers;
using Common.Exceptions;
using Common.Factories;
using Common.Providers.Users;
using Common.Updaters.Notes;
using Common.Updaters.Users;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.Critics
{
    public abstract class NoteCriticHandler
    {
        protected readonly IUserProvider UserProvider;

        protected readonly IUserUpdater UserUpdater;

        protected readonly IFilmCriticsBuilder CriticsBuilder;

        protected readonly IUserCriticsBuilder UserCriticsBuilder;

        protected IUnityContainer Container;

        protected NoteCriticHandler()
        {
            Container = UnityContainerCommon.GetContainer();
            UserProvider = Container.Resolve<IUserProvider>();
            UserUpdater = Container.Resolve<IUserUpdater>();
            CriticsBuilder = Container.Resolve<IFilmCriticsBuilder>();
            UserCriticsBuilder = Container.Resolve<IUserCriticsBuilder>();
        }

        /// <summary>
        /// Builds an override that supplies the given object as the constructor argument named
        /// "user" when a type is resolved from the container.
        /// </summary>
        protected static ParameterOverride GetUserParameter(object user)
        {
            return new ParameterOverride("user", user);
        }

    }

}

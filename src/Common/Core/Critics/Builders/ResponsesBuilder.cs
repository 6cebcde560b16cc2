/*
 * Base for the critic builders: it holds the shared container, the logger and two services
 * resolved from the container.
 */
using Common.Containers;
using NLog;
using Unity;
using Unity.Strategies;

namespace Common.Core.Critics.Builders
{
    public abstract class ResponsesBuilder
    {
        protected readonly IUnityContainer Container;
        protected readonly ILogger Logger;
        protected readonly IPrincipalCriticFinder PrincipalCriticFinder;
        protected readonly Activities.Reducers.IUserDataReducer UserDataReducer;

        /// <summary>
        /// Private, so reachable only through this() from the protected constructor; it sets
        /// Container and resolves the services before Logger is stored.
        /// </summary>
        ResponsesBuilder()
        {
            Container = UnityContainerCommon.GetContainer();

            PrincipalCriticFinder = Container.Resolve<IPrincipalCriticFinder>();
            UserDataReducer = Container.Resolve<Activities.Reducers.IUserDataReducer>();
        }

        protected ResponsesBuilder(ILogger logger):this()
        {
            Logger = logger;
        }

        /// <summary>
        /// Unity matches the override by the constructor parameter name "logger", so it reaches
        /// only types whose constructor uses that exact name.
        /// </summary>
        protected ParameterOverride GetLogger()
        {
            return new ParameterOverride("logger", Logger);
        }
    }
}

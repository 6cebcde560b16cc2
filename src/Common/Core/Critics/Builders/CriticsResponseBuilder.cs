/*
 * Abstract base for critic builders that adds a user-id finder and a general critic item builder
 * to what ResponsesBuilder already resolves.
 */
using Common.Core.Activities.Reducers;
using Common.Core.Critics.Builders;
using Common.Core.Users;
using NLog;
using Unity;

namespace Common.Core.Critics.Builders
{
    public abstract class CriticsResponseBuilder:ResponsesBuilder
    {
        protected readonly IUserIdsFromCriticsFinder UserIdsFromCriticsFinder;
        protected readonly ICriticItemGeneralResponseBuilder CriticItemGeneralResponseBuilder;

        protected CriticsResponseBuilder(ILogger logger) : base(logger)
        {
            // Container is already set by the base constructor chain when this body runs, so
            // resolving here is valid.
            UserIdsFromCriticsFinder = Container.Resolve<IUserIdsFromCriticsFinder>();
            CriticItemGeneralResponseBuilder = Container.Resolve<ICriticItemGeneralResponseBuilder>();
        }
    }
}

/*
 * Assembles a critics summary from a list of evaluated items using a summary builder resolved from
 * the shared Unity container. It first builds a global entry with the Average metric over the
 * arguments 0 and 5, then one entry per pair from (4,5) down to (0,1) with the Max metric.
 */
using System.Collections.Generic;
using Common.Containers;
using Common.Core.Critics.Models;
using Common.SharedObject;
using NLog;
using Unity;

namespace Common.Core.Critics.Builders
{
    public abstract class CriticResponseBuilder
    {
        protected readonly IUnityContainer Container;
        protected readonly ILogger Logger;

        CriticResponseBuilder()
        {
            Container = UnityContainerCommon.GetContainer();
        }

        /// <summary>
        /// Chains to the private constructor, so Container is set before Logger is assigned.
        /// </summary>
        protected CriticResponseBuilder(ILogger logger):this()
        {
            Logger = logger;
        }

        protected CriticsSummaryResponse Build(List<EvaluatedItem> critics)
        {
            var builder = Container.Resolve<ICriticItemSummaryResponseBuilder>();

            var response = new CriticsSummaryResponse
            {
                GlobalCritic = builder.GetResponse(critics, 0, 5, MetricType.Average)
            };

            // Counting down puts the (4,5) entry first; a pair that yields null is skipped, so the
            // list can hold fewer than five entries.
            for (var i = 5; i > 0; i--)
            {
                var critic = builder.GetResponse(critics, i - 1 ,i, MetricType.Max);
                if (critic != null)
                {
                    response.ItemCritics.Add(critic);
                }
            }
            return response;
        }
    }
}

/*
 * Pages through the activities of all users: the provider, resolved from the shared Unity
 * container, returns a window chosen by start and offset, and the base builder's
 * GetLocalActivityDatas turns that list into responses.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Unity;
using Common.Datas.CollectionFactories.Activities;
using Common.Containers;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Exceptions;
using Common.Factories;
using Common.Providers.Users;
using Common.Providers.FNews;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using NLog;

namespace Common.Core.Activities.Builders
{
    public class AllUserActivitiesBuilder : ActivitiesBuilder, IAllUserActivitiesBuilder
    {
        private readonly IUserActivitiesProvider _userActivitiesProvider;

        public AllUserActivitiesBuilder(ILogger logger)
            : base(logger)
        {
            _userActivitiesProvider = UnityContainerCommon.GetContainer().Resolve<IUserActivitiesProvider>();
        }

        public List<ActivityResponse> GetActivityResponses(int start, int offset)
        {
            // ToList enumerates the provider's result once and hands a concrete list to the base
            // method.
            List<ActivityData> activities = _userActivitiesProvider.GetAllActivities(start, offset).ToList();
            return GetLocalActivityDatas(activities);
        }
    }
}

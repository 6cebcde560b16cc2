/*
 * Pages through all ActivityData records using a start and an offset.
 */
using Common.Datas.CollectionFactories.Activities;
using System.Collections.Generic;

namespace Common.Providers.Users
{
    public interface IUserActivitiesProvider
    {
        IList<ActivityData> GetAllActivities(int start, int offset);
    }
}

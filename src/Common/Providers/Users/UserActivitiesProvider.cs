/*
 * Returns a page of activity records across all users, newest first, skipping start records and
 * taking offset from the Mongo activities collection.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Providers.Users
{
    public class UserActivitiesProvider : IUserActivitiesProvider
    {
        public IList<ActivityData> GetAllActivities(int start, int offset)
        {
            return MongoContext.Instance.Activities.GetCollectionQuery().OrderByDescending(a => a.Date).Skip(start).Take(offset).ToList();
        }
    }
}

/*
 * Upserts and deletes activity records in the activities collection of the MongoContext singleton,
 * and rejects a missing activity or id before any database call.
 */
using System.Linq;
using Common.Datas;
using Common.Datas.CollectionFactories.Activities;
using Evrifen.Service.Utilities;

namespace Common.Updaters.Activities
{
    public class ActivityUpdater : IActivityUpdater
    {
        public void Add(ActivityData activity)
        {
            if (activity == null)
            {
                throw new System.ArgumentNullException("activity");
            }
            if (activity.Id.IsNullOrEmpty())
            {
                throw new System.Exception("Cannot save activity with empty's id");
            }
            // This is an upsert by id: a stored record with the same Id is replaced through
            // UpdateActivity, and otherwise the record is inserted. SingleOrDefault throws if more
            // than one stored record already shares the id.
            var existing = MongoContext.Instance.Activities.GetCollectionQuery().SingleOrDefault(a => a.Id == activity.Id);
            if (existing != null)
            {
                MongoContext.Instance.Activities.UpdateActivity(activity);
            }
            else
            {
                MongoContext.Instance.Activities.Add(activity);
            }
        }

        public void Remove(string activityId)
        {
            if (activityId.IsNullOrEmpty())
            {
                throw new System.ArgumentNullException("activityId");
            }
            MongoContext.Instance.Activities.Remove(activityId);
        }
    }
}

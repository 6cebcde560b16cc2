/*
 * Replaces or deletes single activity documents by Id in the MongoDB collection named at
 * construction, blocking on each asynchronous driver call with Wait.
 */
using System;
using Common.Core.Activities.Models;
using MongoDB.Driver;
using static System.Threading.CancellationToken;

namespace Common.Datas.CollectionFactories.Activities
{
    public class ActivityCollectionFactory : CollectionFactory<ActivityData>
    {
        public ActivityCollectionFactory(MongoDatabaseBase db, string collectionName)
            : base(db, collectionName)
        {
        }

        public void UpdateActivity(ActivityData activity)
        {
            // Set on the caller's object before the write, so the stored document and the caller's
            // instance both carry this local time.
            activity.UpdatedDate = DateTime.Now;
            var filter = Builders<ActivityData>.Filter.Eq(s => s.Id, activity.Id);
            Db.GetCollection<ActivityData>(CollectionName).ReplaceOneAsync(filter, activity).Wait();
        }

        public void Remove(string activityId)
        {
            var filter = Builders<ActivityData>.Filter.Eq(s => s.Id, activityId);
            Db.GetCollection<ActivityData>(CollectionName).DeleteOneAsync(filter).Wait();
        }
    }
}

/*
 * Builds a fresh base activity for a user, with a newly generated ObjectId string as Id and the
 * local current time as Date.
 */
using System;
using MongoDB.Bson;

namespace Common.Datas.CollectionFactories.Activities
{
    public class ActivityFactory : IActivityFactory
    {
        public ActivityData Create(string userid)
        {
            return new ActivityData
            {
                Id = ObjectId.GenerateNewId().ToString(),
                Date = DateTime.Now,
                UserId = userid
            };
        }
    }
}

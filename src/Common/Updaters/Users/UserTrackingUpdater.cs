/*
 * Saves a tracking record to the Mongo context, choosing between update and insert.
 */
using System;
using Common.Datas;
using Common.Datas.CollectionFactories.Users;
using Evrifen.Service.Utilities;

namespace Common.Updaters.Users
{
    public class UserTrackingUpdater : IUserTrackingUpdater
    {
        public void Update(UserTracking user)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }

            // A non-empty Id marks a record that is already stored; a record with an empty Id,
            // such as one built by UserTrackingFactory, is added.
            if (!Utility.IsNullOrEmpty(user.Id))
            {
                MongoContext.Instance.UserTracking.Update(user);
            }
            else
            {
                MongoContext.Instance.UserTracking.Add(user);
            }
        }
    }
}

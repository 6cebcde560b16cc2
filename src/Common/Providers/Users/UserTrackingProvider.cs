/*
 * Fetches one user's tracking record from MongoDB by user id.
 */
using Common.Datas.CollectionFactories.Users;
using Evrifen.Service.Utilities;
using System;
using System.Linq.Expressions;

namespace Common.Providers.Users
{
    public class UserTrackingProvider : IUserTrackingProvider
    {
        public UserTracking GetUser(string userid)
        {
            // A null or empty id throws ArgumentNullException before any query runs.
            if (Utility.IsNullOrEmpty(userid))
            {
                throw new ArgumentNullException();
            }

            return Datas.MongoContext.Instance.UserTracking.GetUserById(userid);
        }
    }
}

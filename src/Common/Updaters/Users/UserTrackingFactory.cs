/*
 * Builds a fresh, unsaved tracking record that holds only the given user id, and rejects a null or
 * empty id.
 */
using System;
using Common.Datas.CollectionFactories.Users;
using Evrifen.Service.Utilities;

namespace Common.Updaters.Users
{
    public class UserTrackingFactory : IUserTrackingFactory
    {
        public UserTracking Create(string userid)
        {
            if (userid.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(userid));
            }

            return new UserTracking
            {
                UserId = userid
            };
        }
    }
}

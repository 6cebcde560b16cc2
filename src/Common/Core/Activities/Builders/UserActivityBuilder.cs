/*
 * Resolves one activity of one user into an ActivityResponse: the user id is checked and looked
 * up, the activity is found in that user's list, and the result comes from the base builder's
 * GetLocalActivityDatas.
 */
using System;
using System.Linq;
using Common.Core.Activities.Models;
using Common.Exceptions;
using Evrifen.Service.Utilities;

namespace Common.Core.Activities.Builders
{
    public class UserActivityBuilder : ActivitiesBuilder, IUserActivityBuilder
    {
        public UserActivityBuilder(NLog.ILogger logger) : base(logger)
        {
        }

        public ActivityResponse GetActivityResponse(string userid, string activityId)
        {
            #region checkUserid

            if (Utility.IsNullOrEmpty(userid))
                throw new ArgumentNullException(nameof(userid));
            var user = UserProvider.GetUserByIdentifier(userid);
            if (user == null)
                throw new UserNotExistException(userid);

            #endregion

            #region checkActivityId

            // SingleOrDefault gives null when nothing matches but throws if two activities share
            // the id.
            var activityData = user.Activities.SingleOrDefault(a => a.Id == activityId);
            if (activityData == null)
                throw new ActivityNotExistException(activityId.ToString(), userid);

            #endregion
            // The activity is wrapped in a one-item list to reuse the base list conversion, then
            // unwrapped.
            return GetLocalActivityDatas(new System.Collections.Generic.List<Datas.CollectionFactories.Activities.ActivityData>() { activityData }).SingleOrDefault();
        }
    }
}

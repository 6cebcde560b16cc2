/*
 * Returns one page of a user's activities, newest first, converted into responses by the inherited
 * GetLocalActivityDatas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.Models;
using Common.SharedObject.Conversations;
using NLog;

using Evrifen.Service.Utilities;

namespace Common.Core.Activities.Builders
{
	public class UserActivitiesBuilder
		: ActivitiesBuilder, IUserActivitiesBuilder
	{
		public UserActivitiesBuilder(ILogger logger)
			: base(logger)
		{
		}

		#region UserActivitiesBuilder members

		public List<ActivityResponse> GetActivityDatas(string userid, int start, int offset)
		{
			if (Utility.IsNullOrEmpty(userid))
			{
				throw new ArgumentNullException("userid");
			}

			UserConversations user = UserProvider.GetUserByIdentifier(userid);
			if (user == null)
			{
				// An unknown user is reported as ArgumentNullException, with the formatted message
				// passed as the parameter name.
				throw new ArgumentNullException(string.Format("user with id {0} does londer exist", userid));
			}

			// start is the count of newest items to skip and offset is the page size; for example,
			// start 20 with offset 10 returns the 21st to 30th most recent activities. Skip treats
			// a negative start as zero, and an offset of zero or less gives an empty page.
			var localActivities = user.Activities
				.OrderByDescending(a => a.Date)
				.Skip(start)
				.Take(offset)
				.ToList();

			return GetLocalActivityDatas(localActivities);
		}
		#endregion
	}
}

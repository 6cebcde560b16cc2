/*
 * Contract returning a window of activity responses for one user id, chosen by start and offset.
 */
using Common.Core.Activities.Models;
using System.Collections.Generic;

namespace Common.Core.Activities.Builders
{
	public interface IUserActivitiesBuilder
	{
		List<ActivityResponse> GetActivityDatas(string userid, int start, int offset);
	}
}

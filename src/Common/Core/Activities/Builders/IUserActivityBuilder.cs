/*
 * Contract returning the single activity response named by an activity id for the given user id.
 */
using Common.Core.Activities.Models;

namespace Common.Core.Activities.Builders
{
	public interface IUserActivityBuilder
	{
		ActivityResponse GetActivityResponse(string userid, string activityId);
	}
}

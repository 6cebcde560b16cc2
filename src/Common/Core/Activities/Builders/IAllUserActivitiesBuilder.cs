/*
 * Contract for a window of activity responses chosen by start and offset, with no user id in its
 * signature.
 */
using Common.Core.Activities.Models;
using System.Collections.Generic;

namespace Common.Core.Activities.Builders
{
	public interface IAllUserActivitiesBuilder
	{
		List<ActivityResponse> GetActivityResponses(int start, int offset);
	}
}

/*
 * Parameterless contract yielding one ActivityResponse, so any input an implementation needs must
 * come through its own state.
 */
using Common.Core.Activities.Models;

namespace Common.Core.Activities.Builders
{

	public interface IActivityResponseBuilder
	{
		ActivityResponse CreateActivityResponse();
	}
}

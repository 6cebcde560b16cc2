/*
 * Contract taking a Season and returning a Season; whether the result is a new object is up to
 * implementations.
 */
using Common.SharedObject.ESeries;

namespace Common.Core.Activities.Reducers
{
	public interface ISeasonDataReducer
	{
		Season GetSeason	(Season season);
	}
}

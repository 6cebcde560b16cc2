/*
 * Contract taking a Series and returning a Series; whether the result is a new object is up to
 * implementations.
 */
using Common.SharedObject.ESeries;

namespace Common.Core.Activities.Reducers
{
	public interface ISeriesDataReducer
	{
		Series GetSeries	(Series series);
	}
}

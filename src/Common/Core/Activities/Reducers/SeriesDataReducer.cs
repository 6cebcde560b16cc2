/*
 * Copies six display fields of a Series into a new instance; other properties keep a new Series's
 * initial values, and null input throws.
 */
using Common.SharedObject.ESeries;

namespace Common.Core.Activities.Reducers
{
	public class SeriesDataReducer : ISeriesDataReducer
	{
		public Series GetSeries(Series series)
		{
			return new Series
			{
				Id = series.Id,
				Name =  series.Name,
				Link = series.Link,
				Photo = series.Photo,
				ProductionYear = series.ProductionYear,
				Status = series.Status
			};
		}
	}
}

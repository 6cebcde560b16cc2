/*
 * Marks an activity that exposes the string id of a series.
 */
namespace Common.Datas.CollectionFactories.Activities
{

	public interface IActivitySeries
	{
		string SeriesId { get; }
	}
}

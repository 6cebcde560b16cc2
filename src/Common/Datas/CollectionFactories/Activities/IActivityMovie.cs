/*
 * Marks an activity that exposes the string id of a movie.
 */
namespace Common.Datas.CollectionFactories.Activities
{
	public interface IActivityMovie
	{
		string MovieId { get; }
	}
}

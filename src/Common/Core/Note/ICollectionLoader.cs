/*
 * Contract returning an image string for a collection name.
 */
namespace Common.Core.Note
{
	public interface ICollectionLoader
	{
		string GetImage(string name);
	}
}

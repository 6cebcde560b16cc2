/*
 * Creates a Season from a url.
 */
namespace Common.SharedObject.ESeries
{
    public interface ISeasonFactory
    {
        Season Create(string url);
    }
}

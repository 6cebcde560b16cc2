/*
 * Creates an Episode from a link.
 */
namespace Common.SharedObject.ESeries
{
    public interface IEpisodeFactory
    {
        Episode CreatEpisode(string link);
    }
}

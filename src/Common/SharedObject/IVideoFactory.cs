/*
 * Creates a Video through a parameterless CreateVideo.
 */
namespace Common.SharedObject
{
    public interface IVideoFactory
    {
        Video CreateVideo();
    }
}

/*
 * Turns a Vod into a VodWithImage through one Create method.
 */
using Common.SharedObject;

namespace Common.Factories
{
    public interface IVodWithImageFactory
    {
        VodWithImage Create(Vod vod);
    }
}

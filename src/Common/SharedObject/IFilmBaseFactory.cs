/*
 * Creates an IFilmBase from another IFilmBase.
 */
using Common.SharedObject.Cinemas;

namespace Common.SharedObject
{
    public interface IFilmBaseFactory
    {
        IFilmBase Create(IFilmBase film);
    }
}

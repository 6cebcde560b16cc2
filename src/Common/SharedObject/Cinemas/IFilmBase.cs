/*
 * Exposes a film's id, link and name, all read-only.
 */
namespace Common.SharedObject.Cinemas
{
    public interface IFilmBase
    {
        string Id { get; }

        string Link { get; }

        string Name { get; }

    }
}

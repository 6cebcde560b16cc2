/*
 * Exposes a movie entry's roles, link and id, and the IFilmBase it wraps.
 */
using Common.SharedObject.Conversations;
using System.Collections.Generic;

namespace Common.SharedObject.Cinemas
{
    public interface IMovieLinkable
    {
        List<RoleLiked> GetRoles();

        string GetLink();

        IFilmBase Movie { get; }

        string GetId();
    }
}

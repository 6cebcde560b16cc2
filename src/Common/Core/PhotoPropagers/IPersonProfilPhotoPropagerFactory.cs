/*
 * Contract creating a person profile photo propager from a list of user ids and a list of films.
 */
using Common.SharedObject;
using System.Collections.Generic;

namespace Common.Core.PhotoPropagers
{
    public interface IPersonProfilPhotoPropagerFactory
    {
        IPersonProfilPhotoPropager GetPersonProfilPhotoPropager(List<string> users, List<Film> movies);
    }
}

/*
 * Creates a PersonProfilPhotoPropager for the given user ids and films. Each call builds a new
 * instance, which resolves its collaborators from the Unity container.
 */
using System.Collections.Generic;
using Common.SharedObject;

namespace Common.Core.PhotoPropagers
{
    public class PersonProfilPhotoPropagerFactory : IPersonProfilPhotoPropagerFactory
    {
        public IPersonProfilPhotoPropager GetPersonProfilPhotoPropager(List<string> users, List<Film> films)
        {
            return new PersonProfilPhotoPropager(users, films);
        }
    }
}

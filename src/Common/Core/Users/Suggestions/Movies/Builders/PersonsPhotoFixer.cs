/*
 * Fills in the Photo of persons in place, taking it from the provider's records that have the same
 * Link. Null persons and persons without a link are skipped, and persons with no matching record
 * keep their current photo. All distinct links are requested in one provider call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Providers.Persons;
using Common.SharedObject.PersonBases;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public class PersonsPhotoFixer : IPersonsPhotoFixer
    {
        private readonly IPersonsProvider _personsProvider;

        public PersonsPhotoFixer()
        {
            _personsProvider = UnityContainerCommon.GetContainer().Resolve<IPersonsProvider>();
        }

        public void Fix(IEnumerable<PersonBase> persons)
        {
            if (persons == null)
                throw new ArgumentNullException("persons");

            var toFix = persons.Where(a => a != null && !a.Link.IsNullOrEmpty()).ToList();
            if (!toFix.Any())
                return;

            // Grouping by Link means duplicate provider records cannot make ToDictionary throw.
            // The first record with a non-empty photo wins.
            var photos = _personsProvider.GetPersons(toFix.Select(a => a.Link).Distinct().ToList())
                .Where(a => !a.Photo.IsNullOrEmpty())
                .GroupBy(a => a.Link)
                .ToDictionary(a => a.Key, a => a.First().Photo);

            // Several input persons that share a link all receive the same photo.
            foreach (var person in toFix)
            {
                if (photos.TryGetValue(person.Link, out var photo))
                    person.Photo = photo;
            }
        }
    }
}

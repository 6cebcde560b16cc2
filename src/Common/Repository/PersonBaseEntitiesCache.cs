/*
 * Process-wide in-memory list of persons, filled once from the Mongo context on first access, with
 * a case-insensitive name search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.SharedObject.PersonBases;

namespace Common.Repository
{
    public class PersonBaseEntitiesCache : List<PersonBase>
    {
        private static readonly Lazy<PersonBaseEntitiesCache> Cache =
            new Lazy<PersonBaseEntitiesCache>(() => new PersonBaseEntitiesCache(MongoContext.Instance.PersonFactory.GetItems()));

        public static PersonBaseEntitiesCache Instance
        {
            get { return Cache.Value; }
        }

        private PersonBaseEntitiesCache(IEnumerable<PersonBase> persons) : base(persons)
        {
        }

        public List<PersonBase> GetPersonsbyName(string name)
        {
            // Substring match after lowercasing both sides, skipping persons with no full name;
            // for example, "rob" matches "Robert Smith". A null name throws.
            return this.Where(a => a.FullName != null && a.FullName.ToLower().Contains(name.ToLower())).ToList();
        }
    }
}

/*
 * Reads, adds and replaces Person documents, finding them by Link, alone or in a batch. Lookups
 * return null or an empty list when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Persons;
using MongoDB.Driver;

namespace Common.Datas.CollectionFactories.Persons
{
    public class PersonCollectionFactory : CollectionFactory<Person>
    {
        public PersonCollectionFactory(MongoDatabaseBase db, string collectionName)
            : base(db, collectionName)
        {
        }

        public Person GetPersonByUrl(string link)
        {
            return GetCollectionQuery().FirstOrDefault(a => a.Link == link);
        }

        public List<Person> GetPersonsByUrls(ICollection<string> links)
        {
            // A single query fetches every person whose link is in the collection.
            return GetCollectionQuery().Where(a => links.Contains(a.Link)).ToList();
        }

        public void AddPerson(Person person)
        {
            Add(person);
        }

        public void Update(Person person)
        {
            // Replaces the whole document by Id, and a missing Id writes nothing.
            Collection.ReplaceOne(Builders<Person>.Filter.Eq(a => a.Id, person.Id), person);
        }
    }
}

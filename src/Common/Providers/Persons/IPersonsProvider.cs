/*
 * Reads Person documents through the shared MongoContext person factory. Lookups are by a set of
 * URLs, a single URL, an id, or the whole collection ranked by pertinence. Each method goes
 * straight to the factory and keeps no state of its own.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.Datas.CollectionFactories;
using Common.SharedObject.Persons;
using MongoDB.Driver;
using MongoDB.Bson;
using System.Linq.Expressions;
using System;
using Common.SharedObject;
using Common.Datas.CollectionFactories._Series;
using Evrifen.Service.Utilities;

namespace Common.Providers.Persons
{
    public interface IPersonsProvider
    {
        /// <exception cref="ArgumentNullException">ArgumentNullException</exception>
        List<Person> GetPersons(ICollection<string> urls);

        Person GetPersonByLink(string link);

        Person GetPersonById(string personId);

        List<Person> GetAllPersons();
    }

    public class PersonsProvider : IPersonsProvider
    {
        public List<Person> GetPersons(ICollection<string> urls)
        {
            // A null set is rejected, as the interface documents; an empty set is passed through
            // to the factory.
            if (urls == null)
            {
                throw new ArgumentNullException("urls");
            }

            return MongoContext.Instance.PersonFactory.GetPersonsByUrls(urls);
        }

        public Person GetPersonByLink(string link)
        {
            // A null or empty link returns null without querying.
            if (!Utility.IsNullOrEmpty(link))
            {
                return MongoContext.Instance.PersonFactory.GetPersonByUrl(link);
            }

            return null;
        }

        public Person GetPersonById(string personId)
        {
            // Returns null when no person has that id.
            return MongoContext.Instance.PersonFactory.GetCollectionQuery().FirstOrDefault(a => a.Id == personId);
        }

        public List<Person> GetAllPersons()
        {
            // Loads every person, then ranks them highest pertinence first in memory.
            return MongoContext.Instance.PersonFactory.GetItems().OrderByDescending(a => a.GetPertinence()).ToList();
        }
    }
}

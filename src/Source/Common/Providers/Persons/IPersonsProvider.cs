using Common.SharedObject.Persons;
using System.Collections.Generic;

namespace Common.Providers.Persons
{
    public interface IPersonsProvider
    {
        List<Person> GetPersons(ICollection<string> urls);

        Person GetPersonByLink(string link);

        Person GetPersonById(string personId);

        List<Person> GetAllPersons();
    }
}

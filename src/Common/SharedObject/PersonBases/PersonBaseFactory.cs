/*
 * Turns a Person into a bare PersonBase that copies its Id, FullName, Link and Photo and drops the
 * awards, the filmography and ToPropagePhoto. A null person throws ArgumentNullException.
 */
using System;
using Common.SharedObject.Persons;

namespace Common.SharedObject.PersonBases
{
    public class PersonBaseFactory : IPersonBaseFactory
    {
        public PersonBase Create(Person person)
        {
            if (person == null)
            {
                throw new ArgumentNullException(nameof(person));
            }

            return new PersonBase
            {
                Id = person.Id,
                FullName = person.FullName,
                Link = person.Link,
                Photo = person.Photo
            };
        }
    }
}

/*
 * Saves a person through the shared MongoContext instance, choosing between update and insert by
 * whether the person already carries an Id.
 */
using System;

using Common.Datas;
using Common.SharedObject.Persons;

using Evrifen.Service.Utilities;

namespace Common.Updaters.Persons
{
    public class PersonUpdater : IPersonUpdater
    {
        public void Update(Person person)
        {
            if (person == null)
            {
                throw new ArgumentNullException(nameof(person));
            }

            // When this Id check passes, the stored record is updated; otherwise the person is
            // added as new.
            if (!Utility.IsNullOrEmpty(person.Id))
            {
                MongoContext.Instance.PersonFactory.Update(person);
            }
            else
            {
                MongoContext.Instance.PersonFactory.AddPerson(person);
            }
        }
    }
}

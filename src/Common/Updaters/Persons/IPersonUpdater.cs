/*
 * Contract that applies an update for a Person object.
 */
using Common.SharedObject.Persons;

namespace Common.Updaters.Persons
{
    public interface IPersonUpdater
    {
        void Update(Person person);
    }
}

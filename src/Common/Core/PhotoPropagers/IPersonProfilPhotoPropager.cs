/*
 * Void contract acting on one Person; its effect is visible only through side effects.
 */
using Common.SharedObject.Persons;

namespace Common.Core.PhotoPropagers
{
    public interface IPersonProfilPhotoPropager
    {
        void Propage(Person person);
    }
}

/*
 * Declares a serializable two-value comment language enumeration and a factory contract that
 * builds a PersonBase from a Person.
 */
using System.Runtime.Serialization;
using Common.SharedObject.Persons;

namespace Common.SharedObject.PersonBases
{
    [DataContract]
    public enum CommentLanguage
    {
        [EnumMember]
        En,
        [EnumMember]
        Fr
    }

    public interface IPersonBaseFactory
    {
        PersonBase Create(Person person);
    }
}

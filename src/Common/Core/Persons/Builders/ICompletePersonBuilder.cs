/*
 * Contract returning a complete Person for a person id.
 */
using Common.SharedObject.Persons;

namespace Common.Core.Persons.Builders
{
	public interface ICompletePersonBuilder
	{
		Person GetCompletePerson(string personid);
	}
}

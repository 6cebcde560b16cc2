/*
 * Void contract acting on a sequence of persons in place, working only through side effects.
 */
using Common.SharedObject.PersonBases;
using System.Collections.Generic;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
	public interface IPersonsPhotoFixer
	{
		void Fix(IEnumerable<PersonBase> persons);
	}
}

/*
 * Contract extracting user ids from a list of actors, each id paired with a bool flag in a tuple.
 */
using Common.SharedObject.PersonBases;
using System;
using System.Collections.Generic;

namespace Common.Core.Critics.Builders
{
	public interface IUserIdsFromRolesFinder
	{
		List<Tuple<string, bool>> GetIds(List<Actor> items);
	}
}

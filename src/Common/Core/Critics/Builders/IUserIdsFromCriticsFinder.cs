/*
 * Contract extracting user ids from evaluated items, each id paired with a bool flag in a tuple.
 */
using Common.SharedObject;
using System;
using System.Collections.Generic;

namespace Common.Core.Critics.Builders
{
	public interface IUserIdsFromCriticsFinder
	{
		List<Tuple<string, bool>> GetIds(List<EvaluatedItem> items);
	}
}

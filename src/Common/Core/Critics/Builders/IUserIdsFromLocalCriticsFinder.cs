/*
 * Contract extracting user ids from evaluated elements, each id paired with a bool flag, like the
 * evaluated item variant.
 */
using Common.SharedObject;
using System;
using System.Collections.Generic;

namespace Common.Core.Critics.Builders
{
	public interface IUserIdsFromLocalCriticsFinder
	{
		List<Tuple<string, bool>> GetIds(List<EvaluatedElement> items);
	}
}

/*
 * Search returns the searcher itself, so GetResults can be chained straight after it to read the
 * found data.
 */
using Common.SharedObject;
using System.Collections.Generic;

namespace Common.Core.Searches
{
	public interface ISearcher
	{
		ISearcher Search();
		List<Data> GetResults();
	}
}

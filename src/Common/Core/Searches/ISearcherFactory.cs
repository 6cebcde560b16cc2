/*
 * Contract creating a searcher for one query string; the query is fixed at creation, since Search
 * takes no argument.
 */
namespace Common.Core.Searches
{
	public interface ISearcherFactory
	{
		ISearcher CreateSearcher(string query);
	}
}

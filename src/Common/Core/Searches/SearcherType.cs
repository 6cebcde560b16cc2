/*
 * Selector among the Global, Movie and Person searcher variants.
 */
namespace Common.Core.Searches
{
	public enum SearcherType
	{
		Global,
		Movie,
		Person
	}
}

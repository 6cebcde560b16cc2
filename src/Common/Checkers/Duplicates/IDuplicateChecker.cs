/*
 * Contract for deciding whether a given string identifier counts as a duplicate; the rule itself
 * lives in each implementation.
 */
namespace Common.Checkers.Duplicates
{
	public interface IDuplicateChecker
	{
		bool IsDuplicate(string identifier);
	}
}

/*
 * Declares a class with no members, so it holds no state and does no work.
 */
namespace Common.PageParsers
{
    public class ContributionMoviesProvider
    {
    }
}

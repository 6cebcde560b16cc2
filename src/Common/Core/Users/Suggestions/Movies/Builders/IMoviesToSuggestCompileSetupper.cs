/*
 * Void contract preparing, for one user id, whatever later movie suggestion work needs.
 */
namespace Common.Core.Users.Suggestions.Movies.Builders
{
	public interface IMoviesToSuggestCompileSetupper
	{
		void Setup(string userid);
	}
}

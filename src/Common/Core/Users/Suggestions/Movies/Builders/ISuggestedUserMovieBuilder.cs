/*
 * Contract building one suggested movie model for a user and a movie; ISuggestedUserMoviesBuilder
 * returns lists of the same model.
 */
using Common.Core.Users.Suggestions.Movies.Models;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
	public interface ISuggestedUserMovieBuilder
	{
		SuggestedUserMovieModel Build(UserConversations user, Cinema movie);
	}
}

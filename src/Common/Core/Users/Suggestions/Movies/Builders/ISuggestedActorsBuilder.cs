/*
 * Contract returning actors from a movie, each tied to a liked movie, for one user.
 */
using Common.Suggestions.Movies.FavoritesActors;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using System.Collections.Generic;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
	public interface ISuggestedActorsBuilder
	{
		List<IActorWithMovieLiked> GetActors(UserConversations user, Cinema movie);
	}
}

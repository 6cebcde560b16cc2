/*
 * Contract returning a list of tags for a movie drawn from a user object, unlike the no-user
 * variant that takes a tag list.
 */
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using System.Collections.Generic;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
	public interface IUserTagsBuilder
	{
		List<string> GetUserTags(UserConversations user, Cinema movie);
	}
}

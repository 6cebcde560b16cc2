/*
 * Contract returning a list of tags for a movie given the user's tag list.
 */
using Common.SharedObject.Cinemas;
using System.Collections.Generic;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
	public interface INoUserTagsBuilder
	{
		List<string> GetUserTags(List<string> userTags, Cinema movie);
	}
}

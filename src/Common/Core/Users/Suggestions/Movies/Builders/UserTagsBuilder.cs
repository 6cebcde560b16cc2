/*
 * Keeps those of the user's tag names, requested with limit 4, that also appear on the movie as a
 * category name or a tag, using exact case-sensitive comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public class UserTagsBuilder:IUserTagsBuilder
    {
        public List<string> GetUserTags(UserConversations user, Cinema movie)
        {
            #region Check input

            if (user == null)
                throw new ArgumentNullException("user");
            if (movie == null)
                throw new ArgumentNullException("movie");

            #endregion
            // For example, user tags Drama and space checked against category Drama and tag Space
            // yield only Drama.
            return user.GetTagsNames(limit: 4).Where(a => movie.Categories.Select(b=>b.Name).Any(c => c == a) || movie.Tags.Any(c => c == a))
                    .ToList();
        }
    }
}

/*
 * Checks that a user likes at least one tag, meaning a non-null entry with a non-empty name and a
 * Degree above zero. It returns false and logs when there is none, and throws
 * ArgumentNullException for a null user.
 */
using System;
using System.Linq;
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;
using NLog;

namespace Common.Core.Users.Tags
{
    public class UserTagsValidator : IUserTagsValidator
    {
        private readonly ILogger _logger;

        public UserTagsValidator(ILogger logger)
        {
            _logger = logger;
        }

        public bool Validate(UserConversations user)
        {
            if (user == null)
                throw new ArgumentNullException(nameof(user));

            var valid = user.TagsLikedForMovies?.Elements != null
                        && user.TagsLikedForMovies.Elements.Any(a => a != null && a.Degree > 0 && !a.Name.IsNullOrEmpty());
            if (!valid)
                _logger.Info($"user {user.Id} likes no tag");

            return valid;
        }
    }
}

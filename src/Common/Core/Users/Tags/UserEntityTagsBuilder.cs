/*
 * Lists a page of all tags and shows, for each one, whether the given user has liked it and with
 * what degree. The page comes straight from the tags provider's GetTags. Each tag's Element is
 * matched to the user's liked entries by name, case-insensitively under the current culture.
 * Sample movies are replaced by formatted copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Exceptions;
using Common.Providers.Tags;
using Common.Providers.Users;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Questions;
using Evrifen.Service.Utilities;
using NLog;
using Unity;

namespace Common.Core.Users.Tags
{
    public class UserEntityTagsBuilder : IUserEntityTagsBuilder
    {
        private readonly ILogger _logger;
        private readonly IUserProvider _userProvider;
        private readonly ITagsProvider _tagsProvider;
        private readonly ITagSamplesFormator _tagSamplesFormator;

        /// <summary>
        /// Resolves the collaborators from the container. The public constructor chains here and
        /// then adds the logger.
        /// </summary>
        private UserEntityTagsBuilder()
        {
            var container = UnityContainerCommon.GetContainer();
            _userProvider = container.Resolve<IUserProvider>();
            _tagsProvider = container.Resolve<ITagsProvider>();
            _tagSamplesFormator = container.Resolve<ITagSamplesFormator>();
        }

        public UserEntityTagsBuilder(ILogger logger) : this()
        {
            _logger = logger;
        }

        public List<UserQuestionOnTagMovies> GetTagsList(string userid, int start, int offset)
        {
            if (userid.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(userid));

            var user = _userProvider.GetUserByIdentifier(userid);
            if (user == null)
                throw new UserNotExistException(userid);

            // No Degree filter is applied. A liked entry with degree zero still marks its tag
            // Selected, with Degree 0.
            var userTags = user.TagsLikedForMovies?.Elements?.Where(a => a != null && !a.Name.IsNullOrEmpty()).ToList();
            // A user with no tags is only logged, and the tags are still returned unselected.
            // userTags may be null here, hence the ?. below.
            if (userTags == null || !userTags.Any())
                _logger.Info($"user {user.Id} has no tags yet");

            return _tagsProvider.GetTags(start, offset).Select(tag =>
            {
                // If the user has duplicate names, the first matching entry supplies the degree.
                var userTag = userTags?.FirstOrDefault(a => string.Equals(a.Name, tag.Element, StringComparison.CurrentCultureIgnoreCase));
                return new UserQuestionOnTagMovies(tag)
                {
                    Samples = _tagSamplesFormator.GetList(tag.Samples ?? new List<Cinema>()),
                    Selected = userTag != null,
                    Degree = userTag?.Degree ?? 0
                };
            }).ToList();
        }
    }
}

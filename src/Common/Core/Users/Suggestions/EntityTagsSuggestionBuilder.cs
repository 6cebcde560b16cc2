/*
 * Suggests a page of movie tags to a user. The user is resolved from the identifier, and the names
 * of every named entry in the user's liked tags are collected. These names are passed with the
 * paging values to the tags provider's GetOtherTags. The sample movies of each returned tag are
 * then replaced by formatted copies. An empty page is logged but still returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Users.Tags;
using Common.Exceptions;
using Common.Providers.Tags;
using Common.Providers.Users;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Questions;
using Evrifen.Service.Utilities;
using NLog;
using Unity;

namespace Common.Core.Users.Suggestions
{
    public class EntityTagsSuggestionBuilder : IEntityTagsSuggestionBuilder
    {
        private readonly ILogger _logger;
        private readonly IUserProvider _userProvider;
        private readonly ITagsProvider _tagsProvider;
        private readonly ITagSamplesFormator _tagSamplesFormator;

        /// <summary>
        /// Resolves the three collaborators from the shared container. It is private, so every
        /// instance also gets a logger through the public constructor.
        /// </summary>
        private EntityTagsSuggestionBuilder()
        {
            var container = UnityContainerCommon.GetContainer();
            _userProvider = container.Resolve<IUserProvider>();
            _tagsProvider = container.Resolve<ITagsProvider>();
            _tagSamplesFormator = container.Resolve<ITagSamplesFormator>();
        }

        public EntityTagsSuggestionBuilder(ILogger logger) : this()
        {
            _logger = logger;
        }

        public List<QuestionOnTagMovies> GetTagsList(string userid, int start, int offset)
        {
            if (userid.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(userid));

            var user = _userProvider.GetUserByIdentifier(userid);
            if (user == null)
                throw new UserNotExistException(userid);

            // Unlike the contact suggestions, no Degree filter is applied here: any entry with a
            // non-empty name counts, including one with zero degree.
            var userTags = user.TagsLikedForMovies?.Elements?
                .Where(a => a != null && !a.Name.IsNullOrEmpty())
                .Select(a => a.Name)
                .ToList() ?? new List<string>();

            var tags = _tagsProvider.GetOtherTags(userTags, start, offset).ToList();
            if (!tags.Any())
                _logger.Info($"no more tags to suggest to user {user.Id}");

            // Samples on each returned tag object is overwritten in place. A null Samples becomes
            // an empty formatted list.
            tags.ForEach(tag => tag.Samples = _tagSamplesFormator.GetList(tag.Samples ?? new List<Cinema>()));
            return tags;
        }
    }
}

/*
 * Suggests other users as contacts for a given user. It first loads that user and gathers the
 * names of liked categories and tags with a positive degree, plus the distinct non-empty links of
 * the user's movies. The provider is then called twice, once with these interests and once with
 * only the user id. The two result lists are joined, filtered, de-duplicated and paged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Exceptions;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;
using MoreLinq;
using Unity;

namespace Common.Core.Users.Suggestions
{
    public class ContactSuggestionBuilder : IContactSuggestionBuilder
    {
        private readonly IUserProvider _userProvider;
        private readonly IContactSuggestionProvider _contactSuggestionProvider;

        public ContactSuggestionBuilder()
        {
            var container = UnityContainerCommon.GetContainer();
            _userProvider = container.Resolve<IUserProvider>();
            _contactSuggestionProvider = container.Resolve<IContactSuggestionProvider>();
        }

        /// <summary>
        /// Throws ArgumentNullException for a null or empty id and UserNotExistException when the
        /// lookup returns null. start is how many results to skip and offset is the maximum count
        /// returned.
        /// </summary>
        public IEnumerable<UserConversations> Suggest(string userId, int start, int offset)
        {
            if (userId.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(userId));

            var user = _userProvider.GetUserByIdentifier(userId);
            if (user == null)
                throw new UserNotExistException(userId);

            var categories = GetLikedNames(user.CategoriesLikedForMovies);
            var tags = GetLikedNames(user.TagsLikedForMovies);
            var movies = user.GetMovies().Select(a => a.GetLink()).Where(a => !a.IsNullOrEmpty()).Distinct().ToList();
            var contacts = user.Contacts?.Users ?? new List<string>();
            var followed = user.Subscribtions?.Users?.Subscriptions ?? new List<string>();

            // DistinctBy keeps the first occurrence of each Id, so the interest-based result wins
            // over the generic one. Paging runs after filtering: with start 10 and offset 5 the
            // caller gets items 11 to 15 of the filtered, de-duplicated list.
            return _contactSuggestionProvider.Suggest(user.Id, categories, tags, movies)
                .Concat(_contactSuggestionProvider.Suggest(user.Id))
                .Where(a => a != null && a.Id != user.Id && !contacts.Contains(a.Id) && !followed.Contains(a.Id))
                .DistinctBy(a => a.Id)
                .Skip(start)
                .Take(offset)
                .ToList();
        }

        /// <summary>
        /// A null entity or null Elements yields an empty list rather than null, so callers can
        /// pass the result on without checks.
        /// </summary>
        private static List<string> GetLikedNames(ElementLikedEntities elements)
        {
            return elements?.Elements?
                .Where(a => a != null && a.Degree > 0 && !a.Name.IsNullOrEmpty())
                .Select(a => a.Name)
                .ToList() ?? new List<string>();
        }
    }
}

/*
 * Suggests other users to contact, ranked by how many activities each has. One overload requires a
 * shared interest in a category, a tag or a movie link; the other only excludes the user and
 * anyone whose subscriptions list already contains the user's id. Filtering runs as a query on the
 * user conversation collection, and the ordering by activity count runs in memory after loading.
 */
using Common.Datas;
using Common.SharedObject.Conversations;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;

namespace Common.Providers.Users
{
    public class ContactSuggestionProvider : IContactSuggestionProvider
    {
        public IEnumerable<UserConversations> Suggest(string userid, List<string> categories, List<string> tags, List<string> movies)
        {
            categories = categories ?? new List<string>();
            tags = tags ?? new List<string>();
            movies = movies ?? new List<string>();

            // With no interests at all, an empty list is returned rather than every user.
            if (!categories.Any() && !tags.Any() && !movies.Any())
                return new List<UserConversations>();

            // A candidate matches when any liked category name, liked tag name or movie link
            // appears exactly in the given lists. Candidates with null Activities are dropped
            // after loading, because the ordering counts their activities.
            return (from a in MongoContext.Instance.UserConversationFactory.GetCollectionQuery().Where(a => a.Id != userid &&
                            (a.Subscribtions == null || a.Subscribtions.Users == null || a.Subscribtions.Users.Subscribers == null || (a.Subscribtions.Users.Subscribers != null && !a.Subscribtions.Users.Subscriptions.Contains(userid))) &&
                            ((a.CategoriesLikedForMovies != null && a.CategoriesLikedForMovies.Elements != null && a.CategoriesLikedForMovies.Elements.Any(b => categories.Contains(b.Name))) ||
                             (a.TagsLikedForMovies != null && a.TagsLikedForMovies.Elements != null && a.TagsLikedForMovies.Elements.Any(c => tags.Contains(c.Name))) ||
                             (a.Movies != null && a.Movies.Elements != null && a.Movies.Elements.Any(d => movies.Contains(d.Movie.Link)))
                            )).ToList()
                    where a.Activities != null
                    select a).OrderByDescending(a => a.Activities.Count).ToList();
        }

        /// <summary>
        /// Here the null-Activities check is part of the database query itself.
        /// </summary>
        public IEnumerable<UserConversations> Suggest(string userid)
        {
            return (from a in MongoContext.Instance.UserConversationFactory.GetCollectionQuery().Where(a => a.Id != userid && (a.Subscribtions == null || a.Subscribtions.Users == null || (a.Subscribtions.Users.Subscribers == null || (a.Subscribtions.Users.Subscribers != null && !a.Subscribtions.Users.Subscriptions.Contains(userid)))) &&
                    a.Activities != null).ToList() select a).OrderByDescending(a => a.Activities.Count).ToList();
        }
    }
}

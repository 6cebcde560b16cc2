/*
 * Finds a local critic in a user's liked movies by first matching the movie by the link from
 * GetLink, then the critic by id, returning null when either lookup misses.
 */
using System.Linq;
using Common.Containers;
using Common.Providers.Users;
using Unity;

namespace Common.SharedObject.Conversations
{
    public class MovieItemLikedFinder : ItemLikedFinder
    {
        public MovieItemLikedFinder(string identifier) : base(identifier)
        {
        }

        public MovieItemLikedFinder(UserConversations user) : base(user)
        {
        }

        public override ElementBaseLiked Find(string movieUrl, System.Guid elementId)
        {
            // There are no null-conditionals here, so a null Movies or Elements throws rather than
            // returning null.
            var movieLiked = User.Movies.Elements.FirstOrDefault(a => a.GetLink() == movieUrl);
            if (movieLiked == null)
            {
                return null;
            }

            // If several critics share the id, the first one wins.
            return movieLiked.LocalCritics.Elements.FirstOrDefault(a => a.Id == elementId);
        }
    }
}

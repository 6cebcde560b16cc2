/*
 * Uses the same movie-by-link lookup as the critic finder, but searches the roles returned by the
 * movie's GetRoles instead of its local critics.
 */
using System;
using System.Linq;

namespace Common.SharedObject.Conversations
{
    public class RoleLikedFinder : ItemLikedFinder
    {
        public RoleLikedFinder(string identifier)
            : base(identifier)
        {
        }

        public RoleLikedFinder(UserConversations user)
            : base(user)
        {
        }

        public override ElementBaseLiked Find(string movieUrl, Guid elementId)
        {
            var movieLiked = User.Movies.Elements.FirstOrDefault(a => a.GetLink() == movieUrl);
            if (movieLiked == null)
            {
                return null;
            }

            // Returns the first role with a matching id, or null when no role matches.
            return movieLiked.GetRoles().FirstOrDefault(a => a.Id == elementId);
        }
    }
}

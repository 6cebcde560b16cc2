/*
 * Finds the critic a user holds on a series entry itself, matched by series Id and then by critic
 * Id. A null user throws; any miss returns null.
 */
using System;
using System.Linq;
using Common.SharedObject.Conversations;

namespace Common.Core.Users.Critics
{
    public class UserSeriesCriticFinder : IUserFilmCriticFinder
    {
        public ElementBaseLiked Find(UserConversations user, string filmId, Guid criticId)
        {
            if (user == null) throw new ArgumentNullException("user");
            return user.Series?.Elements?.FirstOrDefault(a => a.Series?.Id == filmId)?.Critics?.Find(a => a.Id == criticId);
        }
    }
}

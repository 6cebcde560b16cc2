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
            var elementBaseLiked = user.Series?.Elements?.FirstOrDefault(a => a.Series?.Id == filmId)?.Critics?.Find(a =>
            {
                var id = criticId;
                return a.Id == id;
            });
            return elementBaseLiked;
        }
    }
}

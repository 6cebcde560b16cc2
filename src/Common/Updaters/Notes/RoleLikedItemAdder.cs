/*
 * Adds a liked role to a notable film's role list. It creates the list on first use and skips the
 * add when a role with the same actor link is already present.
 */
using System;
using System.Linq;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public class RoleLikedItemAdder : IRoleLikedItemAdder
    {
        public void Build(IFilmNotable parent, ElementBaseLiked child)
        {
            // The child must be a RoleLiked; a null or other ElementBaseLiked throws before the
            // parent is checked.
            var localChild = child as RoleLiked;
            if (localChild == null)
                throw new Exception(string.Format("{0} must be {1}", "child", typeof(FilmItemLiked)));
            if (parent == null)
                throw new ArgumentNullException("parent");
            if (localChild == null)
                throw new ArgumentNullException("localChild");
            if (parent.Roles == null)
                parent.Roles = new System.Collections.Generic.List<RoleLiked>();
            // Links are compared null-safely, so two roles without an actor both give a null link
            // and count as duplicates.
            if (parent.Roles.All(a => a.Actor?.Link != localChild.Actor?.Link))
                parent.Roles.Add(localChild);
        }
    }

}

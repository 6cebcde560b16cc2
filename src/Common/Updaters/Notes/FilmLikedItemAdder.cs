/*
 * Adds a liked film item to the parent's critics pack, creating the pack and its list when
 * missing, and keeps at most one item per Type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public class FilmLikedItemAdder : IFilmLikedItemAdder
    {
        public void Build(IFilmNotable parent, ElementBaseLiked child)
        {
            // A null child or one of another type fails this cast and throws a plain Exception,
            // before the parent is checked.
            var localChild = child as FilmItemLiked;
            if (localChild == null)
                throw new Exception($"{nameof(child)} must be {typeof (FilmItemLiked)}");
            if (parent == null)
                throw new ArgumentNullException(nameof(parent));
            if (localChild == null)
                throw new ArgumentNullException(nameof(localChild));
            if (parent.LocalCritics == null)
                parent.LocalCritics = new FilmLikedEvaluatePack();
            if (parent.LocalCritics.Elements == null)
                parent.LocalCritics.Elements = new List<FilmItemLiked>();
            // All returns true on an empty list, so the first item is added; a later item with an
            // existing Type is silently ignored.
            if (parent.LocalCritics.Elements.All(a => a.Type != localChild.Type))
                parent.LocalCritics.Elements.Add(localChild);
        }
    }
}

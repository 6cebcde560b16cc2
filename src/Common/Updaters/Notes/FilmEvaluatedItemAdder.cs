/*
 * Attaches an evaluated item to an element, creating the item list on first use, unless an item
 * from the same noter is already there.
 */
using System;
using System.Linq;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public class FilmEvaluatedItemAdder : IFilmEvaluatedItemAdder
    {
        public void Build(EvaluatedElement parent, EvaluatedItem child)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");
            if (child == null)
                throw new ArgumentNullException("child");
            if (parent.Items == null)
                parent.Items = new System.Collections.Generic.List<EvaluatedItem>();
            // A repeated noter is ignored, and the existing item is kept unchanged.
            if (parent.Items.All(a => a.Noter != child.Noter))
                parent.Items.Add(child);
        }
    }

}

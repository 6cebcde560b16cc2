/*
 * Returns the local critics element of a given type for a film, creating the critics pack and its
 * element list when they are null. It also creates and attaches the element itself if none has
 * that type, so callers always get a non-null element that belongs to the parent.
 */
using System;
using System.Linq;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public class FilmCategoryEvaluatedAddProvider : IFilmCategoryEvaluatedAddProvider
    {
        public EvaluatedElement Build(IFilmEvaluatable parent, EvaluateElementType type)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");
            if (parent.LocalCritics == null)
                parent.LocalCritics = new EvaluatePack();
            if (parent.LocalCritics.EvaluateElements == null)
                parent.LocalCritics.EvaluateElements = new System.Collections.Generic.List<EvaluatedElement>();
            // If several elements share the type, the first one is returned.
            var localChild = parent.LocalCritics.EvaluateElements.FirstOrDefault(a => a.Type == type);

            // No element has the type: a new one with only Type set is attached and replaces the
            // null found above.
            if (parent.LocalCritics.EvaluateElements.All(a => a.Type != type))
            {
                localChild = new EvaluatedElement()
                {
                    Type = type
                };
                parent.LocalCritics.EvaluateElements.Add(localChild);
            }

            return localChild;
        }
    }
}

/*
 * Base for liked-element collections. Subclasses supply items through GetLikedElements, and the
 * public queries filter those items by degree. Every query goes through GetValidElements, so a
 * null source acts as empty and null entries are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [Serializable, DataContract]
    public abstract class ElementsSystemLikedBase : IElementsSystemLiked
    {
        protected virtual IEnumerable<IElementLiked> GetLikedElements()
        {
            return Enumerable.Empty<IElementLiked>();
        }

        public bool HasElements(int? degree = null)
        {
            // A null degree means any element counts, so HasElements() only asks whether at least
            // one element exists.
            return GetValidElements().Any(a => degree == null || a.HasThisDegree(degree.Value));
        }

        public List<string> GetElements(int degree, List<string> tagsToRemoves = null)
        {
            // Removed tags are compared case-insensitively. Names ["Drama","comedy"] with
            // tagsToRemoves ["COMEDY"] give ["Drama"].
            return GetElements(new List<int> { degree })
                .Where(a => tagsToRemoves == null || !tagsToRemoves.Any(b => string.Equals(a, b, StringComparison.CurrentCultureIgnoreCase)))
                .ToList();
        }

        public List<string> GetElements(List<int> degrees)
        {
            if (degrees == null)
                return new List<string>();

            // An element matches if it has any of the requested degrees. Blank names are dropped,
            // and Distinct ignores case and keeps the first spelling it meets.
            return GetValidElements()
                .Where(a => degrees.Any(a.HasThisDegree))
                .Select(a => a.GetName())
                .Where(a => !string.IsNullOrEmpty(a))
                .Distinct(StringComparer.CurrentCultureIgnoreCase)
                .ToList();
        }

        private IEnumerable<IElementLiked> GetValidElements()
        {
            return (GetLikedElements() ?? Enumerable.Empty<IElementLiked>()).Where(a => a != null);
        }
    }
}

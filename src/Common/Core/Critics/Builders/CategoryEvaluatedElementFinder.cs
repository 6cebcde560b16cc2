/*
 * Picks one evaluated film item by type priority: the requested types in their given order come
 * first, then every other enum value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using Evrifen.Service.Utilities;

namespace Common.Core.Critics.Builders
{
    public class CategoryEvaluatedElementFinder : ICategoryEvaluatedElementFinder
    {
        public EvaluatedItemFilm Find(List<EvaluatedItemFilm> items, params EvaluateElementType[] types)
        {
            var rest = Utility.GetEnumList<EvaluateElementType>().Where(a => types.All(b => b != a)).ToList();
            // Union drops repeated types; the result is null when no item matches any type. For
            // types Scenario, Comedy and items typed Comedy and Romance, the Comedy item is
            // returned.
            return types.Union(rest).Select(type => items.FirstOrDefault(a => a.Type == type)).FirstOrDefault(result => result != null);
        }
    }
}

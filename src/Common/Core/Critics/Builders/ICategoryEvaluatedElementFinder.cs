/*
 * Contract picking one EvaluatedItemFilm out of a list, matched against one or more
 * EvaluateElementType values passed as params.
 */
using System.Collections.Generic;
using Common.SharedObject;

namespace Common.Core.Critics.Builders
{
    public interface ICategoryEvaluatedElementFinder 
	{
		EvaluatedItemFilm Find(List<EvaluatedItemFilm> items, params EvaluateElementType[] types);
	}
}

/*
 * Contract producing a flat list of evaluated items from an IFilmFullCriticable film.
 */
using Common.SharedObject;
using Common.SharedObject.ESeries;
using System.Collections.Generic;

namespace Common.Core.Critics.Builders
{
	public interface IUserEvaluatedItemsCompressor
	{
		List<EvaluatedItem> GetList(IFilmFullCriticable film);
	}
}

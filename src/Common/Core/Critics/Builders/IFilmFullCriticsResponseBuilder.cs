/*
 * Contract for a window of full critic responses for an IFilmFullCriticable film; it parallels the
 * IFilmCriticable builder but takes the fuller film contract.
 */
using Common.Core.Critics.Models;
using Common.SharedObject.ESeries;
using System.Collections.Generic;

namespace Common.Core.Critics.Builders
{
	public interface IFilmFullCriticsResponseBuilder
	{
		List<FullCriticResponse> Build(IFilmFullCriticable film, int start, int offset);
	}
}

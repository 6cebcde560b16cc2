/*
 * Contract for a window of full critic responses for any IFilmCriticable film, chosen by start and
 * offset.
 */
using Common.Core.Critics.Models;
using Common.Updaters.Notes;
using System.Collections.Generic;

namespace Common.Core.Critics.Builders 
{
	public interface IFilmCriticsResponseBuilder
	{
		List<FullCriticResponse> Build(IFilmCriticable film, int start, int offset);
	}
}

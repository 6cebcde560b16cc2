/*
 * Contract for a window of full critic responses for one movie id, chosen by start and offset.
 */
using Common.Core.Critics.Models;
using System.Collections.Generic;

namespace Common.Core.Critics.Builders 
{
	public interface IMovieCriticsResponseBuilder
	{
		List<FullCriticResponse> Build(string movieId, int start, int offset);
	}
}

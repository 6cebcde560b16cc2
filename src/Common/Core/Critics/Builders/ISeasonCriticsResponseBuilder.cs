/*
 * Contract for a window of full critic responses on one season, located by series id and integer
 * season position.
 */
using Common.Core.Critics.Models;
using System.Collections.Generic;

namespace Common.Core.Critics.Builders 
{
    public interface ISeasonCriticsResponseBuilder
   {
		List<FullCriticResponse> Build(string seriesId, int seasonPosition, int start, int offset);
	}
}

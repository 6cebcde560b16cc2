/*
 * Contract for a window of full critic responses on a whole series id, chosen by start and offset.
 */
using Common.Core.Critics.Models;
using System.Collections.Generic;

namespace Common.Core.Critics.Builders 
{
    public interface ISeriesCriticsReponseBuilder
    {
        List<FullCriticResponse> Build(string seriesId, int start, int offset);
    }
}

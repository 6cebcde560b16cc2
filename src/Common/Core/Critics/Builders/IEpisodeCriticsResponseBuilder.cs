/*
 * Contract for a window of full critic responses on one episode, located by series id plus season
 * and episode positions (integers, not ids), windowed by start and offset.
 */
using Common.Core.Critics.Models;
using System.Collections.Generic;

namespace Common.Core.Critics.Builders 
{
    public interface IEpisodeCriticsResponseBuilder
    {
        List<FullCriticResponse> Build(string seriesId, int seasonPosition, int episodePosition, int start, int offset);
    }
}

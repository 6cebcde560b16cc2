/*
 * Contract building one critics summary for an episode located by series id and integer season and
 * episode positions.
 */
using Common.Core.Critics.Models;

namespace Common.Core.Critics.Builders
{
    public interface IEpisodeCriticsSummaryResponseBuilder
    {
        CriticsSummaryResponse Build(string seriesId, int seasonPosition, int episodePosition);
    }
}

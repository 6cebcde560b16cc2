/*
 * Contract building one critics summary for a season located by series id and integer season
 * position.
 */
using Common.Core.Critics.Models;

namespace Common.Core.Critics.Builders
{
    public interface ISeasonCriticsSummaryResponseBuilder
    {
        CriticsSummaryResponse Build(string seriesId, int seasonPosition);
    }
}

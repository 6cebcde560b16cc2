/*
 * Contract building one critics summary response for a whole series id.
 */
using Common.Core.Critics.Models;

namespace Common.Core.Critics.Builders
{
    public interface ISeriesCriticsSummaryResponseBuilder
    {
        CriticsSummaryResponse Build(string seriesId);
    }
}

/*
 * Contract building one critics summary response for a single movie id.
 */
using Common.Core.Critics.Models;

namespace Common.Core.Critics.Builders
{
    public interface IMovieCriticsSummaryResponseBuilder
    {
        CriticsSummaryResponse Build(string movieId);
    }
}

/*
 * Names two scheduled movie lists, ThisWeek and AlwaysProjected.
 */
namespace Common.Providers.Movies
{
    public enum MoviesScheduledProviderType
    {
        ThisWeek,
        AlwaysProjected
    }
}

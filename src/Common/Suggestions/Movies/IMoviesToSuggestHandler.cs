/*
 * Declares a parameterless Build step and a two-value enumeration naming tag-based and
 * favourite-actor compilers.
 */
namespace Common.Suggestions.Movies
{
    public interface IMoviesToSuggestHandler
    {
        void Build();
    }

    public enum MoviesToSuggestCompilerType
    {
        ByTags,
        ByFavoritesActors
    }
}

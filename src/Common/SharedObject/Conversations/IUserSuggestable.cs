/*
 * Describes a user for suggestions: an id, movies overall or filtered by ElementFilmType, the last
 * movie link, whether a link was already suggested, liked tags and categories as
 * IElementsSystemLiked, and favorite actors.
 */
using Common.SharedObject.Cinemas;
using System.Collections.Generic;

namespace Common.SharedObject.Conversations
{
    public interface IUserSuggestable
    {
        string Id { get; set; }

        bool HasMovies();

        string GetLastMovieLink();

        bool AreadySuggested(string link);

        IElementsSystemLiked GetTagsLiked();

        IElementsSystemLiked GetCategoriesLiked();

        IList<IMovieLinkable> GetMovies(ElementFilmType type);

        IList<IMovieLinkable> GetMovies();

        IEnumerable<IActorLiked> GetFavoritesActors();
    }
}

/*
 * Builds a paged list of movie suggestions for a user. It reads the user's liked genres and tags
 * and fetches matching movies through MoviesByFilterProvider, newest release and seance first. It
 * wraps them in a repository and request, runs MoviesToSuggestHandler.Build, then filters and
 * pages the handler's output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;
using Common.Providers.Movies;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Suggestions.Movies
{
    public class MoviesSuggestionProvider : IMoviesSuggestionProvider
    {
        public List<Cinema> GetMovies(UserConversations user, DateTime startDate, DateTime endDate, List<string> participants,
            NoteArgumentEnity noteEntity, int start = 0, int offset = -1)
        {
            var provider = new MoviesByFilterProvider();
            // A missing liked-category or liked-tag holder is created on the user object itself.
            // If Elements is null, the ?. below passes a null list to GetList.
            if (user.CategoriesLikedForMovies == null) user.CategoriesLikedForMovies = new ElementLikedEntities();
            var movieGenres = user.CategoriesLikedForMovies.Elements;
            if (user.TagsLikedForMovies == null) user.TagsLikedForMovies = new ElementLikedEntities();
            var tags = user.TagsLikedForMovies.Elements;
            var moviesToSuggestRequest = new MoviesToSuggestRequest(new MoviesRepository(provider
                .GetList(movieGenres?.Select(a => a.Name.ToLower()).ToList(), tags?.Select(a => a.Name.ToLower()).ToList(), startDate, endDate, participants, noteEntity
                    , MoviesSorterType.OrderByDescendingReleaseAndSeance).ToList()), user);
            var moviesToSuggestHandler = new MoviesToSuggestHandler(moviesToSuggestRequest);
            moviesToSuggestHandler.Build();
            // Keeps items that have a promotional photo and that AreadyProjected reports true for,
            // then keeps the first item per link. It skips start items; a negative offset means no
            // limit. For example, start 10 and offset 5 return the 11th to 15th items.
            return
                moviesToSuggestHandler.OutPutMovies.Items.Where(
                    a => a.HasPromotionalPhoto() && a.AreadyProjected())
                    .DistinctBy(a => a.Link).Skip(start).Take(offset < 0 ? int.MaxValue : offset).Select(a => a as Cinema).ToList();
        }
    }
}

/*
 * Serves pages of ranked movie suggestions for a user. The stored per-user document is loaded and
 * rebuilt through Compile when it is missing or its ToCompute() returns true. Links already
 * suggested to the user are removed, the rest are paged, the movies are fetched from the cache,
 * and one model is built per movie in ranked order. Compile ranks the provider's candidate movies
 * by pertinence and stores only their links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Pertinences;
using Common.Core.Users.Suggestions.Movies.Models;
using Common.Datas;
using Common.Exceptions;
using Common.Providers.Movies;
using Common.Providers.Users;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.Suggestions.Movies;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public class SuggestedUserMoviesBuilder : ISuggestedUserMoviesBuilder
    {
        private readonly IUserProvider _userProvider;
        private readonly IMoviesProvider _moviesProvider;
        private readonly IMoviesSuggestionProvider _moviesSuggestionProvider;
        private readonly IPertinenceUserForMovie _pertinenceUserForMovie;
        private readonly ISuggestedUserMovieBuilder _suggestedUserMovieBuilder;

        public SuggestedUserMoviesBuilder()
        {
            var container = UnityContainerCommon.GetContainer();
            _userProvider = container.Resolve<IUserProvider>();
            _moviesProvider = container.Resolve<IMoviesProvider>();
            _moviesSuggestionProvider = container.Resolve<IMoviesSuggestionProvider>();
            _pertinenceUserForMovie = container.Resolve<IPertinenceUserForMovie>();
            _suggestedUserMovieBuilder = container.Resolve<ISuggestedUserMovieBuilder>();
        }

        /// <summary>
        /// Paging runs after already-suggested links are removed, so start counts only unsuggested
        /// items. Example: Items [A, B, C, D] with B already suggested, start 1 and offset 2, gives
        /// C and D.
        /// </summary>
        public List<SuggestedUserMovieModel> GetMovies(string userid, int start, int offset)
        {
            #region Check input

            if (userid.IsNullOrEmpty())
                throw new ArgumentNullException("userid");

            var user = _userProvider.GetUserByIdentifier(userid);
            if (user == null)
                throw new UserNotExistException(userid);

            #endregion

            var moviesToSuggest = MongoContext.Instance.MoviesToSuggestFactory.GetByUserId(user.Id);
            if (moviesToSuggest == null || moviesToSuggest.ToCompute())
                moviesToSuggest = Compile(user, moviesToSuggest);

            var links = moviesToSuggest.Items
                .Where(a => !user.AreadySuggested(a.Link))
                .Skip(start)
                .Take(offset)
                .Select(a => a.Link)
                .ToList();
            // The cache result may come in any order and may lack some links.
            var movies = _moviesProvider.GetMoviesByUrlsFromCache(links);

            // Walking links rather than movies keeps the ranked order. Links missing from the
            // cache are dropped, so a page can hold fewer than offset models.
            return links
                .Select(link => movies.FirstOrDefault(a => a.Link == link))
                .Where(a => a != null)
                .Select(a => _suggestedUserMovieBuilder.Build(user, a))
                .ToList();
        }

        /// <summary>
        /// Rebuilds the ranked link list and persists it. The passed document is reused when
        /// present, and the document that was written is returned.
        /// </summary>
        private MoviesToSuggest Compile(UserConversations user, MoviesToSuggest moviesToSuggest)
        {
            // Pertinence is computed once per candidate. OrderByDescending is stable, so
            // candidates with equal pertinence keep the provider's order.
            var items = _moviesSuggestionProvider.GetMovies(user, DateTime.MinValue, DateTime.MinValue, null, null)
                .Select(a => new { Movie = a, Pertinence = _pertinenceUserForMovie.GetPertinence(user, a) })
                .OrderByDescending(a => a.Pertinence)
                .Select(a => new MoviesToSuggestItem { Link = a.Movie.Link })
                .ToList();

            var factory = MongoContext.Instance.MoviesToSuggestFactory;
            if (moviesToSuggest == null)
            {
                // A brand-new document is inserted without calling LockCompile.
                moviesToSuggest = new MoviesToSuggest { UserId = user.Id, Items = items, CreationDate = DateTime.Now };
                factory.Add(moviesToSuggest);
                return moviesToSuggest;
            }

            // The existing document is updated in memory, then replaced wholesale by Id, so any
            // change LockCompile makes to the object is saved in the same write.
            moviesToSuggest.Items = items;
            moviesToSuggest.CreationDate = DateTime.Now;
            moviesToSuggest.LockCompile();
            factory.Update(moviesToSuggest);
            return moviesToSuggest;
        }
    }
}

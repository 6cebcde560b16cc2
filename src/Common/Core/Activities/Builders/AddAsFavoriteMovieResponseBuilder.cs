/*
 * Builds the response for an add-as-favorite-movie activity. The movie and user come from the bulk
 * loaders already filled for the batch. Up to two movies the user has flagged as seen-and-favorite
 * are then fetched by link through the movies provider, and every movie is passed through
 * MovieDataReducer.GetMovie before going into the response.
 */
using System.Collections.Generic;
using Common.Containers;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.Providers.Movies;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using NLog;
using System.Diagnostics;
using System.Linq;
using Unity;

namespace Common.Core.Activities.Builders
{
    public class AddAsFavoriteMovieResponseBuilder : ActivityResponseBuilder
    {
        private readonly IMoviesProvider _moviesProvider;

        public AddAsFavoriteMovieResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders)
            : base(logger, activity, loaders)
        {
            // The provider is resolved from the shared Unity container rather than passed in, so
            // it must be registered there before any builder of this type is created.
            _moviesProvider = UnityContainerCommon.GetContainer().Resolve<IMoviesProvider>();
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            var activity = ActivityData as AddAsFavoriteMovieData;
            if (activity == null) throw new System.InvalidCastException("ActivityData");

            var movieloader = GetMovieLoader();
            var userloader = GetUserLoader();

            var movie = movieloader.GetEntityItem(activity.MovieId) as Cinema;
            if (movie == null) throw new System.Exception(string.Format("movie with {0} does longer exist", activity.MovieId));

            var user = userloader.GetEntityItem(activity.UserId) as UserConversations;
            if (user == null) throw new System.Exception(string.Format("user with {0} does longer exist", activity.UserId));

            var favorites = new List<Cinema>();
            // If the user has no movie list, favorites stays empty and the response carries an
            // empty FavoritesMovies list rather than null.
            if (user.Movies?.Elements != null)
            {
                // Keeps, in list order, the elements that have any history entry whose Pattern
                // equals the enum name of AlreadySeenAndMyFavorite; with five such elements, only
                // the first two links are sent to the provider.
                var urls = user.Movies.Elements
                    .Where(e => e.StatusHistoricalItems.Any(c => c.Pattern == ElementFilmType.AlreadySeenAndMyFavorite.ToString()))
                    .Take(2)
                    .Select(a => a.GetLink())
                    .ToList();

                var sw = new Stopwatch();
                sw.Start();
                // The time spent in this provider call is written to the console on every build.
                favorites = _moviesProvider.GetMoviesByUrls(urls);
                sw.Stop();
                System.Console.WriteLine("Elapsed={0}", sw.Elapsed);
            }
            return new AddAsFavoriteMovieResponse(ActivityResponseFactory.Create(activity))
            {
                Movie = MovieDataReducer.GetMovie(movie),
                User = user,
                FavoritesMovies = favorites.Select(a => MovieDataReducer.GetMovie(a)).ToList()
            };
        }
    }
}

/*
 * Records a user's critic of a movie. It checks the noter and movie id, loads the movie and the
 * user, and gets or creates the user's liked entry for that movie. It builds the user-side critic
 * on that entry and saves the user. It then builds the critic on the movie with the same Id, saves
 * the movie and logs a CriticOnMovie activity.
 */
using System;
using System.Linq;
using Common.Exceptions;
using Common.Factories;
using Common.Providers.Movies;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.Updaters.Activities.Critics;
using Common.Updaters.Movies;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.Critics
{
  public class MovieNoteCriticHandler : NoteCriticHandler, INoteCriticFilmHandler
  {
    private readonly IMoviesProvider _moviesProvider;
    private readonly IMovieUpdater _movieUpdater;
    private readonly IMovieLikedFactory _movieLikedFactory;

    public MovieNoteCriticHandler()
    {
      _moviesProvider = Container.Resolve<IMoviesProvider>();
      _movieUpdater = Container.Resolve<IMovieUpdater>();
      _movieLikedFactory = Container.Resolve<IMovieLikedFactory>();
    }

    public EvaluatedItem CriticFilm(string noter, string filmId, Guid? elementId, double value, string comment)
    {
      if (noter.IsNullOrEmpty())
        throw new ArgumentNullException("noter");

      if (filmId.IsNullOrEmpty())
        throw new ArgumentNullException("filmId");

      var movie = _moviesProvider.GetMovieById(filmId);

      if (movie == null)
        throw new MovieNotExistException(filmId);

      var user = UserProvider.GetUserByIdentifier(noter);

      if (user == null)
        throw new UserNotExistException(noter);

      if (user.Movies == null)
        user.Movies = new MovieLikedEntities();

      // Entries are matched on the movie id passed in, so each call adds at most one new entry.
      var movieLiked = user.Movies.Elements.FirstOrDefault(a => a.Movie.Id == filmId);

      if (movieLiked == null)
      {
        movieLiked = _movieLikedFactory.Create(movie);
        user.Movies.Elements.Add(movieLiked);
      }
        

      // elementId is passed through to the builder; the returned Id links the user critic to the
      // movie critic and to the activity.
      var userElementLiked = UserCriticsBuilder.Build(movieLiked, noter, elementId, value, comment);

      UserUpdater.UpdateUser(user);

      var evaluatedItem = CriticsBuilder.Build(movie, noter, userElementLiked.Id.Value, value, comment);

      _movieUpdater.Update(movie);

      Container.Resolve<ICriticOnFilmActivityUpdater>(GetUserParameter(user)).Add(userElementLiked.Id.Value, filmId, noter, ICriticOnEnityType.CriticOnMovie);

      return evaluatedItem;
    }
  }
}

/*
 * Builds a user's notes for a liked movie or TV episode, and looks up a single note among them.
 * Every builder derives from UserFilmNoteBuilder, which takes the shared Unity container when
 * constructed and keeps the given logger. The movie builder resolves its dependencies once in its
 * constructor, while the episode builders resolve them on each call. The full-response builders
 * check the ids, load the user and the title, and validate the user's liked entries. They then
 * gather notes from the liked entry's local critics, wrapped through IItemLikedWithImageFactory,
 * followed by its roles. The item builders call a full builder and pick the note whose Id matches.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core.Activities.Reducers;
using Common.Core.Note.MovieUserNotes.Models;
using Common.Exceptions;
using Common.Factories;
using Common.Providers.Movies;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;
using MoreLinq;
using NLog;
using Unity;

namespace Common.Core.Note.Builders
{
    /// <summary>
    /// Shared base for the note builders: it gives each subclass the common container and a logger.
    /// </summary>
    public abstract class UserFilmNoteBuilder
    {
        protected readonly IUnityContainer Container;
        protected readonly ILogger Logger;
        /// <summary>
        /// Private, so every subclass goes through the logger constructor, which chains here first
        /// so Container is set before any subclass constructor body resolves from it.
        /// </summary>
        private UserFilmNoteBuilder()
        {
            Container = UnityContainerCommon.GetContainer();
        }

        protected UserFilmNoteBuilder(ILogger logger) : this()
        {
            Logger = logger;
        }
    }

    public class UserMovieNoteBuilder : UserFilmNoteBuilder, IUserMovieNoteBuilder
    {
        private readonly IUserProvider _userProvider;
        private readonly IMoviesProvider _moviesProvider;
        private readonly IItemLikedEntitiesChecker _movieLikedEntitiesChecker;
        private readonly IItemLikedWithImageFactory _itemLikedWithImageFactory;

        /// <summary>
        /// Dependencies are resolved once, so one instance reuses the same providers, checker and
        /// factory for every call.
        /// </summary>
        public UserMovieNoteBuilder(ILogger logger) : base(logger)
        {
            _userProvider = Container.Resolve<IUserProvider>();
            _moviesProvider = Container.Resolve<IMoviesProvider>();
            // The checker is a named registration keyed by the enum member's name, so the movie
            // variant is chosen by the string "Movie".
            _movieLikedEntitiesChecker = Container.Resolve<IItemLikedEntitiesChecker>(ItemLikedEntitiesCheckerType.Movie.ToString());
            _itemLikedWithImageFactory = Container.Resolve<IItemLikedWithImageFactory>();
        }

        /// <summary>
        /// Throws for bad ids, an unknown user or movie, or a failed liked-entities check, but
        /// returns null when the user has no liked entry for this movie.
        /// </summary>
        public UserMovieNoteResponse GetNoteResponse(string userid, string movieid)
        {
            if (userid.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(userid));
            }

            if (movieid.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(movieid));
            }

            var user = _userProvider.GetUserByIdentifier(userid);

            if (user == null)
            {
                throw new UserNotExistException(userid);
            }

            var movie = _moviesProvider.GetMovieById(movieid);
            if (movie == null)
            {
                throw new MovieNotExistException(movieid);
            }

            // The check runs before the search below, which reads user.Movies.Elements; the
            // checker's message is both logged and used as the exception text.
            if (!_movieLikedEntitiesChecker.IsValid(user))
            {
                Logger.Error(_movieLikedEntitiesChecker.GetMessage());
                throw new Exception(_movieLikedEntitiesChecker.GetMessage());
            }

            // The liked entry is matched by comparing GetLink() values, not by id; the first match
            // wins if several entries share a link.
            var movieLiked = user.Movies.Elements.FirstOrDefault(a => a != null && a.GetLink() == movie.GetLink());
            if (movieLiked == null)
            {
                return null;
            }

            var response = new UserMovieNoteResponse
            {
                Movie = movie,
                User = user
            };
            // Critics are added before roles, so Notes always lists every local critic first and
            // then every role, in source order.
            movieLiked.LocalCritics
                .Elements
                .Select(a => _itemLikedWithImageFactory.Create(a))
                .ForEach(response.Notes.Add);

            movieLiked.GetRoles().ForEach(response.Notes.Add);

            return response;
        }
    }

    /// <summary>
    /// Returns one note from a user's movie notes, found by its Guid.
    /// </summary>
    public class UserMovieNoteItemBuilder : UserFilmNoteBuilder, IUserMovieNoteItemBuilder
    {
        private readonly IUserMovieNoteBuilder _movieNoteBuilder;

        public UserMovieNoteItemBuilder(ILogger logger) : base(logger)
        {
            // The parameter override passes this builder's logger to the resolved inner builder,
            // so both log to the same logger.
            _movieNoteBuilder = Container.Resolve<IUserMovieNoteBuilder>(new ParameterOverride("logger", logger));
        }

        public UserMovieNoteItemResponse GetNoteItem(string userid, string movieid, Guid noteid)
        {
            if (userid.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(userid));
            }

            if (movieid.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(movieid));
            }

            // A null response (no liked entry) still yields an item object with User, Movie and
            // Note all null; if the entry exists but no note matches, only Note is null.
            var response = _movieNoteBuilder.GetNoteResponse(userid, movieid);

            return new UserMovieNoteItemResponse
            {
                User = response?.User,
                Movie = response?.Movie,
                Note = response?
                           .Notes
                           .FirstOrDefault(a => a.Id == noteid)
            };
        }
    }

    /// <summary>
    /// Episode counterpart of the movie builder; the series, season and episode are reduced through
    /// data reducers before going into the response.
    /// </summary>
    public class UserEpisodeNoteResponseBuilder : UserFilmNoteBuilder, IUserEpisodeNoteResponseBuilder
    {
        public UserEpisodeNoteResponseBuilder(ILogger logger) : base(logger)
        {
        }

        public UserEpisodeNoteResponse GetNoteResponse(string userId, string seriesId, string seasonId, string episodeId)
        {
            if (userId.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(userId));
            }

            if (seriesId.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(seriesId));
            }
            if (seasonId.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(seasonId));
            }

            // Each dependency here is resolved from the container on every call rather than stored
            // in a field.
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(userId);

            if (user == null)
            {
                throw new UserNotExistException(userId);
            }

            var series = Container.Resolve<Providers._Series.ISeriesProvider>().GetSeriesId(seriesId);
            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            // A null Seasons or Episodes collection is treated the same as a missing id and ends
            // in the matching not-exist exception.
            var season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);
            if (season == null)
            {
                throw new SeasonNotExistException(seriesId, seasonId);
            }

            var episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);
            if (episode == null)
            {
                throw new EpisodeNotExistException(seriesId, seasonId, episodeId);
            }

            // Uses the checker registered under the name "Series"; unlike the movie path, a failed
            // check is only logged and the lookup goes on.
            var seriesLikeEntitiesChecker = Container.Resolve<IItemLikedEntitiesChecker>(ItemLikedEntitiesCheckerType.Series.ToString());
            if (!seriesLikeEntitiesChecker.IsValid(user))
            {
                Logger.Error(seriesLikeEntitiesChecker.GetMessage());
            }

            // Finding the liked episode is delegated to IEpisodeLikedFinder; a null result means
            // the user has not liked it, and the method returns null.
            var episodeLiked = Container.Resolve<IEpisodeLikedFinder>()
                .Find(user, seriesId, seasonId, episodeId);
            if (episodeLiked == null)
            {
                return null;
            }

            var response = new UserEpisodeNoteResponse
            {
                Series = Container.Resolve<ISeriesDataReducer>().GetSeries(series),
                Season = Container.Resolve<ISeasonDataReducer>().GetSeason(season),
                Episode = Container.Resolve<IEpisodeDataReducer>().GetEpisode(episode),
                User = user
            };
            var itemLikedFactory = Container.Resolve<IItemLikedWithImageFactory>();

            // As for movies, wrapped critics come first and roles follow; a null Roles collection
            // simply adds no role notes.
            episodeLiked.LocalCritics.Elements.Select(a => itemLikedFactory.Create(a)).ForEach(response.Notes.Add);

            episodeLiked.Roles?.ForEach(response.Notes.Add);

            return response;
        }
    }

    public class UserEpisodeNoteItemResponseBuilder : UserFilmNoteBuilder, IUserEpisodeNoteItemResponseBuilder
    {
        public UserEpisodeNoteItemResponseBuilder(ILogger logger) : base(logger)
        {
        }

        public UserEpisodeNoteItemResponse GetItemResponse(string userId, string seriesId, string seasonId, string episodeId, Guid noteid)
        {
            // The inner builder is resolved per call with this instance's logger; every field of
            // the item is null when that builder returns null.
            var response = Container.Resolve<IUserEpisodeNoteResponseBuilder>(new ParameterOverride("logger", Logger))
                .GetNoteResponse(userId, seriesId, seasonId, episodeId);

            return new UserEpisodeNoteItemResponse
            {
                User = response?.User,
                Series = response?.Series,
                Season = response?.Season,
                Episode = response?.Episode,
                Note = response?.Notes.FirstOrDefault(a => a.Id == noteid)
            };
        }
    }

    /// <summary>
    /// Validates a user's movie list before it is searched, and keeps the reason for the last
    /// failure so the caller can read it through GetMessage.
    /// </summary>
    public class MovieLikedEntitiesChecker : IItemLikedEntitiesChecker
    {
        /// <summary>
        /// Written only when a check fails; a later successful IsValid call leaves the previous
        /// message in place.
        /// </summary>
        private string _message;

        public string GetMessage()
        {
            return _message;
        }

        /// <summary>
        /// Checks run in order: a null Movies, then a null Elements, then any null element, and the
        /// first failure sets the message and returns false.
        /// </summary>
        public bool IsValid(UserConversations user)
        {
            if (user.Movies == null)
            {
                _message = $"{nameof(user.Movies)} for user {user.Id} is null";
                return false;
            }

            if (user.Movies.Elements == null)
            {
                _message = $"{nameof(user.Movies.Elements)} for user {user.Id} is null";
                return false;
            }

            if (user.Movies.Elements.Any(a => a == null))
            {
                _message = $"{nameof(user.Movies.Elements)} has some element to null";
                return false;
            }
            return true;
        }
    }
}

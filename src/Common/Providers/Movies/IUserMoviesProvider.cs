/*
 * Lists a user's favorite, to-watch, noted, liked and commented movies, with each call addressed
 * by an identifier plus start and offset for paging.
 */
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using System;
using System.Collections.Generic;

namespace Common.Providers.Movies
{
    public interface IUserMoviesProvider
    {
        /// <summary>
        /// Each tuple carries a string, a MovieLiked and a Cinema, in that order, so callers get
        /// the liked record and the movie together.
        /// </summary>
        IEnumerable<Tuple<string, MovieLiked, Cinema>> GetFavoritesMovies(string identifier, int start, int offset);

        IEnumerable<Tuple<string, MovieLiked, Cinema>> GetMoviesToWatch(string identifier, int start, int offset);

        IEnumerable<Tuple<string, MovieLiked, Cinema>> GetNotedMovies(string identifier, int start, int offset);

        IEnumerable<Tuple<string, MovieLiked, Cinema>> GetLikedMovies(string identifier, int start, int offset);

        IEnumerable<Tuple<string, MovieLiked, Cinema>> GetCommentedMovies(string identifier, int start, int offset);
    }
}

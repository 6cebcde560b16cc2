/*
 * Contract for a queryable set of IMovieSuggestable items where each filter returns another
 * IMoviesRepository, so filters by categories, tags, string predicate or liked actors can be
 * chained; single movies are looked up by link or url, and tags come back as a string-to-int
 * dictionary.
 */
using System;
using Common.SharedObject.Cinemas;
using System.Collections.Generic;
using Common.SharedObject.Conversations;

namespace Common.Suggestions.Movies
{
    public interface IMoviesRepository
    {
        List<IMovieSuggestable> Items { get; set; }
        bool HasMovie(string link);
        IMoviesRepository GetMoviesWithThisCategories(Func<List<string>,bool> predicat);
        IMoviesRepository GetMoviesWithThisTags(Func<List<string>, bool> predicat);
        IMovieSuggestable GetMovie(string url);
        IMoviesRepository GetMovies(Func<string, bool> predicat);
        Dictionary<string, int> GetTagsGroupedByMovies();
        IMoviesRepository GetFavoritesMoviesByActors(IEnumerable<IActorLiked> actors);
        /// <summary>
        /// Replaces by position, so the index refers to the current order of Items.
        /// </summary>
        void ReplaceMovie(int index, IMovieSuggestable movieSuggestable);
    }
}

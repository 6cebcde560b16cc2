/*
 * In-memory set of suggestable movies identified by link. The filtering methods return new
 * repositories over the matching items, so queries can be chained without changing this one's
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Suggestions.Movies
{
    public class MoviesRepository : IMoviesRepository
    {
        public MoviesRepository(IEnumerable<IMovieSuggestable> movies)
        {
            if (movies == null)
                throw new ArgumentNullException("movies");

            // Null entries are dropped, and the sequence is copied into a list, so a lazy query
            // passed in runs once, here.
            Items = movies.Where(a => a != null).ToList();
        }

        public List<IMovieSuggestable> Items { get; set; }

        public bool HasMovie(string link)
        {
            return Items.Any(a => a.Link == link);
        }

        public IMoviesRepository GetMoviesWithThisCategories(Func<List<string>, bool> predicat)
        {
            // A movie with no categories is tested against an empty list instead of null; the tag
            // filter below does the same.
            return new MoviesRepository(Items.Where(a => predicat(a.GetCategories() ?? new List<string>())));
        }

        public IMoviesRepository GetMoviesWithThisTags(Func<List<string>, bool> predicat)
        {
            return new MoviesRepository(Items.Where(a => predicat(a.GetTags() ?? new List<string>())));
        }

        public IMovieSuggestable GetMovie(string url)
        {
            return Items.FirstOrDefault(a => a.Link == url);
        }

        public IMoviesRepository GetMovies(Func<string, bool> predicat)
        {
            return new MoviesRepository(Items.Where(a => predicat(a.Link)));
        }

        public Dictionary<string, int> GetTagsGroupedByMovies()
        {
            // Counts, for each tag, how many movies carry it, ignoring case, with a tag repeated
            // within one movie counted once. For example, tags ["Noir","noir"] and ["NOIR"] give a
            // count of 2 under the first spelling seen.
            return Items
                .SelectMany(a => (a.GetTags() ?? new List<string>()).Where(b => !string.IsNullOrEmpty(b)).Distinct(StringComparer.CurrentCultureIgnoreCase))
                .GroupBy(a => a, StringComparer.CurrentCultureIgnoreCase)
                .ToDictionary(a => a.Key, a => a.Count(), StringComparer.CurrentCultureIgnoreCase);
        }

        public IMoviesRepository GetFavoritesMoviesByActors(IEnumerable<IActorLiked> actors)
        {
            // Keeps the distinct, non-empty links of liked actors; a null sequence is treated as
            // empty.
            var links = (actors ?? Enumerable.Empty<IActorLiked>())
                .Where(a => a?.Actor != null && !string.IsNullOrEmpty(a.Actor.GetLink()))
                .Select(a => a.Actor.GetLink())
                .Distinct()
                .ToList();

            // Movies are ranked by how many liked actors they feature, and movies with none are
            // dropped; for example, a film with two such actors comes before one with a single
            // actor.
            return new MoviesRepository(Items
                .Select(a => new { Movie = a, Count = links.Count(a.HasActor) })
                .Where(a => a.Count > 0)
                .OrderByDescending(a => a.Count)
                .Select(a => a.Movie));
        }

        /// <summary>
        /// Replaces an item by position; an index outside the list throws.
        /// </summary>
        public void ReplaceMovie(int index, IMovieSuggestable movieSuggestable)
        {
            Items[index] = movieSuggestable;
        }
    }
}

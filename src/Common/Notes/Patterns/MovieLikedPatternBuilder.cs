/*
 * Stamps a liked movie with a new pattern, a degree and the current local time, and records the
 * pattern in the movie's status history.
 */
using System;
using System.Linq;
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;

namespace Common.Notes.Patterns
{
    public class MovieLikedPatternBuilder : IMovieLikedPatternBuilder
    {
        public void Update(MovieLiked movie, string pattern, int degree)
        {
            if (movie == null)
                throw new ArgumentNullException("movie");
            if (pattern.IsNullOrEmpty())
                throw new ArgumentNullException("pattern");

            movie.Pattern = pattern;
            movie.Degree = degree;
            movie.UpdatedDate = DateTime.Now;

            // SingleOrDefault expects at most one history item per pattern, and a second match
            // would throw; adding only when none exists keeps that rule, and an existing entry
            // just gets its date refreshed.
            var item = movie.StatusHistoricalItems.SingleOrDefault(a => a.Pattern == pattern);
            if (item == null)
                movie.StatusHistoricalItems.Add(new FilmLikedStatusHistoricalItem(pattern));
            else
                item.Date = DateTime.Now;
        }
    }
}

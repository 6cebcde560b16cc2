/*
 * Filters the in-memory cinema cache by category, tag, release date range, spectator note and
 * participant name. The result is then sorted by the sorter builder and paged. A filter whose
 * argument is empty or null is skipped, and every remaining filter must match. After paging,
 * entries with no main photo get the first image from their photo list.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.Repository;
using Common.SharedObject;
using System;
using Common.SharedObject.Cinemas;
using Evrifen.Service.Utilities;
using MoreLinq;

namespace Common.Providers.Movies
{
    public interface IMoviesByFilterProvider
    {
        List<Cinema> GetList(List<string> categories, List<string> tags, DateTime startDate, DateTime endDate, List<string> participants, NoteArgumentEnity noteEntity, MoviesSorterType type, int start = 0, int offset = -1);
    }

    public class MoviesByFilterProvider : IMoviesByFilterProvider
    {
        private readonly IMoviesSorterBuilder _moviesSorterBuilder;

        public MoviesByFilterProvider()
        {
            _moviesSorterBuilder = new MoviesSorterBuilder();
        }

        public List<Cinema> GetList(List<string> categories, List<string> tags, DateTime startDate, DateTime endDate, List<string> participants, NoteArgumentEnity noteEntity, MoviesSorterType type, int start = 0, int offset = -1)
        {
            categories = categories ?? new List<string>();
            participants = participants ?? new List<string>();
            tags = tags ?? new List<string>();
            // An offset of -1 means no limit: it becomes the cache count, so Take returns
            // everything after start.
            offset = offset == -1 ? CinemaEntitiesCache.Instance.Count : offset;
            // Categories are lower-cased and trimmed once here and compared against each
            // lower-cased category name. Tags, by contrast, are lower-cased on both sides at
            // comparison time and are not trimmed.
            categories = categories.Select(a => a.ToLower().Trim()).ToList();

            // The newest-first pre-sort is the final order when the sorter type is None. The date
            // filter is skipped only when both bounds equal DateTime.MinValue; otherwise both
            // bounds are inclusive. For Equal, the note matches a whole-number band: with 3.5 the
            // test is 3.5 ≤ x < 4, and with 3 it is 3 ≤ x < 4. Participant names match actors,
            // directors, producers or writers, ignoring case and trimming the stored name.
            IEnumerable<Cinema> movies = CinemaEntitiesCache.Instance.OrderByDescending(a => a.ReleaseDate)
                                .Where(a => (!categories.Any() || a.Categories.Any(b => categories.Any(c => b.Name.ToLower() == c))) &&
                                            (!tags.Any() || a.Tags != null && a.Tags.Any(b => tags.Any(c => b.ToLower() == c.ToLower()))) &&
                                            ((startDate == DateTime.MinValue && endDate == DateTime.MinValue) || (a.ReleaseDate >= startDate && a.ReleaseDate <= endDate)) &&
                                            (noteEntity == null ||
                                             (noteEntity.Operator == NoteOperatorEnum.Equal && a.SpectatorNote >= noteEntity.Note && a.SpectatorNote < Math.Truncate(noteEntity.Note + 1)) ||
                                             (noteEntity.Operator == NoteOperatorEnum.GreatThan && a.SpectatorNote > noteEntity.Note) ||
                                             (noteEntity.Operator == NoteOperatorEnum.LessThan && a.SpectatorNote < noteEntity.Note)) &&
                                            (!participants.Any() ||
                                            participants.Any(b => a.Actors.Any(c => c.FullName.Trim().ToLower() == b.ToLower()) ||
                                                                  a.Directors.Any(c => c.FullName.Trim().ToLower() == b.ToLower()) ||
                                                                  a.Producers.Any(c => c.FullName.Trim().ToLower() == b.ToLower()) ||
                                                                  a.Writers.Any(c => c.FullName.Trim().ToLower() == b.ToLower()))));

            // Skip and Take apply after sorting, and ToList materialises the page so the photo
            // step below works on these exact objects.
            movies = _moviesSorterBuilder.GetList(movies, type).Skip(start).Take(offset).ToList();
            movies.ForEach(cinema =>
            {
                // Photos.Any() is called without a null check, so an entry with an empty photo
                // must have a non-null Photos list.
                if (Utility.IsNullOrEmpty(cinema.Photo) && cinema.Photos.Any())
                    cinema.Photo = cinema.Photos[0].Image;
            });

            return movies.ToList();
        }
    }
}

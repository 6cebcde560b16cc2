/*
 * Orders a sequence of cinema entries by release date, seance number or both, as chosen by a
 * MoviesSorterType value. The interface lets the filter provider plug in this sorting step.
 */
using Common.SharedObject.Cinemas;
using System.Collections.Generic;
using System.Linq;

namespace Common.Providers.Movies
{
    public interface IMoviesSorterBuilder
    {
        IEnumerable<Cinema> GetList(IEnumerable<Cinema> input, MoviesSorterType type);
    }

    public class MoviesSorterBuilder : IMoviesSorterBuilder
    {
        /// <summary>
        /// Returns a deferred LINQ query, so ordering runs only when the result is enumerated. None
        /// passes the input through unchanged, keeping whatever order it already had.
        /// </summary>
        public IEnumerable<Cinema> GetList(IEnumerable<Cinema> input, MoviesSorterType type)
        {
            switch (type)
            {
                case MoviesSorterType.None:
                    return input;

                case MoviesSorterType.OrderByRelease:
                    return input.OrderBy(a => a.ReleaseDate);

                case MoviesSorterType.OrderBySeanceNumber:
                    return input.OrderBy(a => a.SeanceNumber);

                case MoviesSorterType.OrderByReleaseAndSeanceNumber:
                    // Release date is the primary key, and seance number only breaks ties between
                    // equal release dates.
                    return input.OrderBy(a => a.ReleaseDate).ThenBy(a => a.SeanceNumber);

                case MoviesSorterType.OrderByDescendingSeanceNumber:
                    return input.OrderByDescending(a => a.SeanceNumber);

                case MoviesSorterType.OrderByDescendingReleaseAndSeance:
                    return input.OrderByDescending(a => a.ReleaseDate).ThenByDescending(a => a.SeanceNumber);

                default:
                    // Any value not listed above throws, including integers cast to the enum.
                    throw new System.ArgumentOutOfRangeException(nameof(type));
            }
        }
    }
}

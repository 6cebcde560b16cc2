using System;
using System.Collections.Generic;
using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
    /// <summary>
    /// Supplies up to 200 movies ordered by descending seance count, filtered to a window running
    /// from two months ago to now.
    /// </summary>
    public class MoviesAlwaysProjectedProvider : IMoviesScheduledProvider
    {
        private readonly IMoviesByFilterProvider _moviesByFilterProvider;

        public MoviesAlwaysProjectedProvider()
        {
            _moviesByFilterProvider = new MoviesByFilterProvider();
        }

        public List<Cinema> GetMovies()
        {
            // The date window is computed from the current time, so results depend on when the
            // method is called.
            return _moviesByFilterProvider.GetList(null,null,DateTime.Now.AddMonths(-2),DateTime.Now,null,null,MoviesSorterType.OrderByDescendingSeanceNumber,0,200);
        }
    }
}

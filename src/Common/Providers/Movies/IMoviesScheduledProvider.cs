/*
 * Returns a scheduled list of Cinema movies from one parameterless call.
 */
using Common.SharedObject.Cinemas;
using System.Collections.Generic;

namespace Common.Providers.Movies
{
    public interface IMoviesScheduledProvider
    {
        List<Cinema> GetMovies();
    }
}

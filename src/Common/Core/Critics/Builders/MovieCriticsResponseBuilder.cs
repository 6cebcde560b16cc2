/*
 * Returns the full critics of one movie, validating the id, throwing when the movie is not found,
 * and delegating to the full critics builder.
 */
using System.Collections.Generic;
using Common.Containers;
using Common.Core.Critics.Models;
using Common.Exceptions;
using Common.Providers.Movies;
using Evrifen.Service.Utilities;
using NLog;
using Unity;

namespace Common.Core.Critics.Builders
{
    public class MovieCriticsResponseBuilder : ResponsesBuilder, IMovieCriticsResponseBuilder
    {
        public MovieCriticsResponseBuilder(ILogger logger) : base(logger)
        {
        }

        public List<FullCriticResponse> Build(string movieId, int start, int offset)
        {
            if(movieId.IsNullOrEmpty())
                throw new System.ArgumentNullException(nameof(movieId));

            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(movieId);
            if (movie == null)
            {
                throw new MovieNotExistException(movieId);
            }

            // The logger override passes this instance's logger into the resolved builder's
            // constructor.
            return Container.Resolve<IFilmFullCriticsResponseBuilder>(GetLogger()).Build(movie, start, offset);
        }
    }
}

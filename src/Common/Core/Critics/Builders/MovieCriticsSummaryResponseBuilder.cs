/*
 * Builds the critics summary of one movie, throwing when the movie is not found, after merging its
 * critics with local and actor evaluations per noter.
 */
using Common.Containers;
using Common.Core.Critics.Models;
using Common.Exceptions;
using Common.Providers.Movies;
using NLog;
using Unity;

namespace Common.Core.Critics.Builders
{
    public class MovieCriticsSummaryResponseBuilder : CriticResponseBuilder, IMovieCriticsSummaryResponseBuilder
    {
        public MovieCriticsSummaryResponseBuilder(ILogger logger) : base(logger)
        {
        }

        public CriticsSummaryResponse Build(string movieId)
        {
            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(movieId);
            if (movie == null)
            {
                throw new MovieNotExistException(movieId);
            }

            var critics = Container.Resolve<IUserEvaluatedItemsCompressor>().GetList(movie);

            // Null is returned whenever the movie's own Critics is null, even if the merged list
            // holds local or actor evaluations.
            return movie.Critics == null ? null : Build(critics);
        }
    }
}

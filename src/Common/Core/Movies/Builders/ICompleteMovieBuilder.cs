/*
 * Contract returning a complete Cinema movie for a movie id.
 */
using Common.SharedObject.Cinemas;

namespace Common.Core.Movies.Builders
{
	public interface ICompleteMovieBuilder
    {
        Cinema GetMovie(string movieid);
    }
}

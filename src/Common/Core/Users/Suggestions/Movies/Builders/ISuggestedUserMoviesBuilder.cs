/*
 * Contract returning a window of suggested movie models for one user id, chosen by start and
 * offset.
 */
using Common.Core.Users.Suggestions.Movies.Models;
using System.Collections.Generic;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
	public interface ISuggestedUserMoviesBuilder
	{
		List<SuggestedUserMovieModel> GetMovies(string userid, int start, int offset);
	}
}

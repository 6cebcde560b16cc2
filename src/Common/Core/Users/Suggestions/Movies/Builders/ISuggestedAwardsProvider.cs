/*
 * Contract turning a sequence of film awards into a list of the same awards with images.
 */
using Common.SharedObject.Award;
using System.Collections.Generic;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
	public interface ISuggestedAwardsProvider
	{
		List<AwardForFilmWithImage> GetAwards(IEnumerable<AwardForFilm> awards);
	}
}

/*
 * Contract returning a window of activity responses tied to both one user id and one movie id,
 * windowed by start and offset.
 */
using Common.Core.Activities.Models;
using System.Collections.Generic;

namespace Common.Core.Activities.Builders
{
	public interface IMovieCommentActivitiesBuilder
    {
        List<ActivityResponse> GetActivities(string userid, string movieId, int start, int offset);
    }
}

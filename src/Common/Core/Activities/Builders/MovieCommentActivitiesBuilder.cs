/*
 * Returns one page of a user's own activities that are direct comments on a given movie. The page
 * is converted to responses by the base ActivitiesBuilder's GetLocalActivityDatas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;
using NLog;

namespace Common.Core.Activities.Builders
{
    public class MovieCommentActivitiesBuilder : ActivitiesBuilder, IMovieCommentActivitiesBuilder
    {
        public MovieCommentActivitiesBuilder(ILogger logger) : base(logger) { }
        
        public List<ActivityResponse> GetActivities(string userid, string movieId, int start, int offset)
        {
            // An empty or null user id is rejected before any lookup, and an unknown user throws
            // as well.
            if (userid.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(userid));
            }

            var localUser = UserProvider.GetUserByIdentifier(userid);
            if (localUser == null)
            {
                throw new ArgumentNullException($"user with id {userid} does londer exist");
            }

            // Activities are first filtered by type. Only those that also implement IActivityMovie
            // with a matching MovieId are then kept.
            var selectedTypes = ActivitiesTypesProvider.GetMovieDirectCommentTypes();

            // Paging runs after both filters, and offset acts as the page size: with start 20 and
            // offset 10, the 21st to 30th matching activities are returned, in the order of the
            // user's Activities.
            var data = localUser
                       .Activities
                       .Where(a => selectedTypes.Contains(a.Type))
                       .Where(a => (a is IActivityMovie) && ((IActivityMovie)a).MovieId == movieId)
                       .Skip(start)
                       .Take(offset)
                       .ToList();

            return GetLocalActivityDatas(data);
        }
    }
}

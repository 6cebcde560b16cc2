/*
 * Records a user activity for a comment on a series episode, carrying the series, season and
 * episode ids.
 */
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Activities
{
    public class CommentOnEpisodeActivityUpdater : CommentActivityUpdater, ICommentOnEpisodeActivityUpdater
    {
        public CommentOnEpisodeActivityUpdater(UserConversations user) : base(user)
        {
        }

        public void Add(Guid commentId, string seriesId, string seasonId, string episodeId, string commentatorId)
        {
            // Each call builds a new record around ActivityFactory.Create(User.Id) without
            // checking for an existing one, then passes it to the inherited Add overload.
            var activity = new CommentOnEpisodeData(ActivityFactory.Create(User.Id))
            {
                CommentId = commentId,
                SeriesId = seriesId,
                SeasonId = seasonId,
                EpisodeId = episodeId,
                CommentatorId = commentatorId
            };
            Add(activity);
        }
    }
}

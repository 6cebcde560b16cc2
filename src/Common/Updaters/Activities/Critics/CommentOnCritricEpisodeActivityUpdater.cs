/*
 * Records that someone commented on a critic of a series episode. Add wraps a fresh base activity
 * for the current user, stores filmId as SeriesId along with the season and episode ids, then
 * passes the record to the inherited single-argument Add from CommentActivityUpdater.
 */
using Common.SharedObject.Conversations;
using System;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities.Critics
{
    public class CommentOnCritricEpisodeActivityUpdater : CommentActivityUpdater, ICommentOnCritricEpisodeActivityUpdater
    {
        public CommentOnCritricEpisodeActivityUpdater(UserConversations user) : base(user)
        {
        }

        public void Add(string filmId, string userCritic, Guid criticId, Guid commentId, string commentatorId, string seasonId, string episodeId)
        {
            var data = new CommentOnCriticEpisodeData(ActivityFactory.Create(User.Id))
            {
                SeriesId = filmId,
                CriticId = criticId,
                CommentatorId = commentatorId,
                CommentId = commentId,
                SeasonId = seasonId,
                EpisodeId = episodeId,
                UserCritic = userCritic
            };
            // Overload resolution picks the inherited Add(data), not this method, because the
            // argument counts differ.
            Add(data);
        }        
    }
}

/*
 * Records a comment on a critic of a series season. Add builds CommentOnCriticSeasonData on a
 * fresh base activity for User.Id, with filmId stored as SeriesId, and passes it to the inherited
 * one-argument Add.
 */
using Common.SharedObject.Conversations;
using System;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities.Critics
{
    public class CommentOnCritricSeasonActivityUpdater : CommentActivityUpdater, ICommentOnCritricSeasonActivityUpdater
    {
        public CommentOnCritricSeasonActivityUpdater(UserConversations user) : base(user)
        {
        }

        public void Add(string filmId, string userCritic,  Guid criticId, Guid commentId,string commentatorId, string seasonId)
        {
            var data = new CommentOnCriticSeasonData(ActivityFactory.Create(User.Id))
            {
                SeriesId = filmId,
                CriticId = criticId,
                CommentId = commentId,
                SeasonId = seasonId,
                CommentatorId = commentatorId,
                UserCritic = userCritic
            };
            Add(data);
        }        
    }
}

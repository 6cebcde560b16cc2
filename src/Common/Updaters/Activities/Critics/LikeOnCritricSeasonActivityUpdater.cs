/*
 * Records a like on a critic of a series season, with filmId stored as SeriesId. Removal comes
 * from the base class and matches on critic id and liker id only, not on season.
 */
using Common.SharedObject.Conversations;
using System;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities.Critics
{
    public class LikeOnCritricSeasonActivityUpdater : LikeOnCriticEntityActivityUpdater,
        ILikeOnCritricSeasonActivityUpdater
    {
        public LikeOnCritricSeasonActivityUpdater(UserConversations user) : base(user)
        {
        }

        public void Add(string ownerCritic, string filmId, Guid criticId, string likerId, string seasonId)
        {
            var data = new LikeOnCriticSeasonData(ActivityFactory.Create(User.Id))
            {
                SeriesId = filmId,
                CriticId = criticId,
                Liker = likerId,
                SeasonId = seasonId,
                UserCritic = ownerCritic
            };
            Add(data);
        }
    }
}

/*
 * Records a like on a critic of a series episode. Each call builds a new like record from a fresh
 * activity for the user's id and passes it to the inherited Add, without looking for an existing
 * like.
 */
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using System;

namespace Common.Updaters.Activities.Critics
{
    public class LikeOnCritricEpisodeActivityUpdater : LikeOnCriticEntityActivityUpdater,ILikeOnCritricEpisodeActivityUpdater
    {
        public LikeOnCritricEpisodeActivityUpdater(UserConversations user) : base(user)
        {
        }

        public void Add(string ownerCritic, string filmId, Guid criticId, string liker, string seasonId, string episodeId)
        {
            // filmId is stored as the series id and ownerCritic as UserCritic.
            var data = new LikeOnCriticEpisodeData(ActivityFactory.Create(User.Id))
            {
                SeriesId = filmId,
                CriticId = criticId,
                Liker = liker,
                SeasonId = seasonId,
                EpisodeId = episodeId,
                UserCritic = ownerCritic
            };
            Add(data);
        }
    }
}

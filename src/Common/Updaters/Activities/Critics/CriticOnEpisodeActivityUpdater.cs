/*
 * Adds a user's critic on a series episode as an activity. An activity already holding that critic
 * id is reused; otherwise a new episode critic record is built from a fresh activity for the
 * user's id.
 */
using Common.SharedObject.Conversations;
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Critics;
using MoreLinq;

namespace Common.Updaters.Activities.Critics
{
    public class CriticOnEpisodeActivityUpdater : CriticOnEnityActivityUpdater, ICriticOnEpisodeActivityUpdater
    {
        public CriticOnEpisodeActivityUpdater(UserConversations user) : base(user)
        {
        }

        public void Add(Guid criticId, string seriesId,string seasonId, string episodeId, string userCritic)
        {
            // The object initializer applies only to the new record, so a found activity keeps its
            // old series, season, episode and text.
            var data = ActivityFinder.Find(User.Activities, criticId) ?? new CriticOnEpisodeData(ActivityFactory.Create(User.Id))
            {
                CriticId = criticId,
                SeriesId = seriesId,
                SeasonId = seasonId,
                EpisodeId = episodeId,
                UserCritic = userCritic
            };
            Add(data);
        }
 
    }
}

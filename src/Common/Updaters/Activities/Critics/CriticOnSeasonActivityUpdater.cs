/*
 * Adds a user's critic on a series season as an activity. It reuses any activity that
 * ActivityFinder finds with the same critic id, or else builds a new season critic record for the
 * user's id. Either record is passed to the inherited Add.
 */
using Common.SharedObject.Conversations;
using Common.Datas.CollectionFactories.Activities;
using MoreLinq;
 
namespace Common.Updaters.Activities.Critics
{
    public class CriticOnSeasonActivityUpdater: CriticOnEnityActivityUpdater, ICriticOnSeasonActivityUpdater
    {
        public CriticOnSeasonActivityUpdater(UserConversations user) : base(user)
        {
        }

        public void Add(System.Guid criticId, string seriesId, string seasonId, string userCritic)
        {
            var data = ActivityFinder.Find(User.Activities, criticId) ?? new CriticOnSeasonData(ActivityFactory.Create(User.Id))
            {
                CriticId = criticId,
                SeriesId = seriesId,
                SeasonId = seasonId,
                UserCritic = userCritic
            };
            Add(data);
        }
    }
}

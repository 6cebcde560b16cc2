/*
 * Records a like on a season, keyed by series and season ids with the liker. Like the episode
 * updater, it reports its entity type (Season) to the base and saves through the inherited
 * AddActivity.
 */
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Activities
{
    public class LikeOnSeasonActivityUpdater : LikeOnItemActivityUpdater, ILikeOnSeasonActivityUpdater
    {
        public LikeOnSeasonActivityUpdater(UserConversations user)
            : base(user)
        {
        }

        protected override LikeOnEnityActivityType GetEntityType()
        {
            return LikeOnEnityActivityType.Season;
        }

        public void Add(string seriesId, string seasonId, string likerId)
        {
            // The activity is created for User.Id; the liker is only stored as data on it.
            var activity = new LikeOnSeasonData(ActivityFactory.Create(User.Id))
            {
                SeriesId = seriesId,
                SeasonId = seasonId,
                LikerId = likerId
            };
            AddActivity(activity);
        }
    }
}

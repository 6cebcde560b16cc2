/*
 * Records a like on an episode, keyed by series, season and episode ids plus the liker. Unlike the
 * note-like updaters, it saves through the inherited AddActivity and reports the Episode entity
 * type to its base.
 */
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Activities
{
    public class LikeOnEpisodeActivityUpdater : LikeOnItemActivityUpdater, ILikeOnEpisodeActivityUpdater
    {
        public LikeOnEpisodeActivityUpdater(UserConversations user)
            : base(user)
        {
        }

        protected override LikeOnEnityActivityType GetEntityType()
        {
            return LikeOnEnityActivityType.Episode;
        }

        public void Add(string seriesId, string seasonId, string episodeId, string likerId)
        {
            var activity = new LikeOnEpisodeData(ActivityFactory.Create(User.Id))
            {
                SeriesId = seriesId,
                SeasonId = seasonId,
                EpisodeId = episodeId,
                LikerId = likerId
            };
            // AddActivity, not Add, is the inherited call used by the item-like updaters.
            AddActivity(activity);
        }
    }
}

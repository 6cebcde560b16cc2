/*
 * Records a like on a category note attached to an episode. Add stores the series, season and
 * episode path together with the note id, the liker and the note's author. Removal by note id and
 * liker is inherited from LikeOnItemNoteActivityUpdater.
 */
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Activities
{
    public class LikeOnEpisodeCategoryNoteActivityUpdater : LikeOnItemNoteActivityUpdater, ILikeOnEpisodeCategoryNoteActivityUpdater
    {
        public LikeOnEpisodeCategoryNoteActivityUpdater(UserConversations user)
            : base(user)
        {
        }

        public void Add(string seriesId, string seasonId, string episodeId, Guid categoryNoteId, string likerId, string categoryNoterId)
        {
            // The activity is created for User.Id, the user this updater wraps, not for likerId.
            var activity = new LikeOnEpisodeCategoryNoteData(ActivityFactory.Create(User.Id))
            {
                SeriesId = seriesId,
                SeasonId = seasonId,
                EpisodeId = episodeId,
                CategoryNoteId =  categoryNoteId,
                LikerId = likerId,
                CategoryNoterId = categoryNoterId
            };
            Add(activity);
        }
    }
}

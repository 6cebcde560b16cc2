/*
 * Records that a user liked a category note on a movie: Add builds the activity with
 * ActivityFactory.Create for the conversation user's id, and removal by note id and liker is
 * inherited from LikeOnItemNoteActivityUpdater.
 */
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using System;

namespace Common.Updaters.Activities
{
    public class LikeOnCategoryNoteUpdater : LikeOnItemNoteActivityUpdater, ILikeOnCategoryNoteActivityUpdater
    {
        public LikeOnCategoryNoteUpdater(UserConversations user)
            : base(user)
        {
        }

        public void Add(string movieId, Guid categoryNoteId, string likerId, string categoryNoterId)
        {
            var activity = new LikeOnCategoryNoteData(ActivityFactory.Create(User.Id))
            {
                MovieId = movieId,
                CategoryNoteId = categoryNoteId,
                LikerId = likerId,
                CategoryNoterId = categoryNoterId
            };
            // Saving is left to the inherited Add overload that takes the finished activity.
            Add(activity);
        }
    }
}

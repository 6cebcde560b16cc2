/*
 * Adds and removes the activity for a reaction to a comment on a category note. Each change is
 * written in two places: the user's embedded activity list, saved with UserUpdater.UpdateUser, and
 * the separate store behind ActivityUpdater. Removal is keyed by the reaction id and matched by
 * the finder resolved in the constructor.
 */
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using System;
using Unity;

namespace Common.Updaters.Activities
{
    public class ReactionOnCommentCategoryUpdater : UserActivityUpdater, IReactionOnCommentCategoryUpdater
    {
        /// <summary>
        /// Looked up once per instance from the shared container, under the
        /// ReactionActivityType.CategoryNote name.
        /// </summary>
        private readonly IReactionActivityFinder _activityFinder;
        public ReactionOnCommentCategoryUpdater(UserConversations user)
            : base(user)
        {
            _activityFinder = UnityContainerCommon.GetContainer().Resolve<IReactionActivityFinder>(ReactionActivityType.CategoryNote.ToString());
        }

        public void Add(Guid reactionId, string movieId, Guid commentParentId,
            Guid categoryNoteId,
            string reactionUserId, string commentatorParentId, string categoryNoterId)
        {
            var activity = new ReactionOnCommentCategoryData(ActivityFactory.Create(User.Id))
            {
                ReactionId = reactionId,
                MovieId = movieId,
                CommentParentId = commentParentId,
                CategoryNoteId = categoryNoteId,
                ReactionUserId = reactionUserId,
                CommentatorParentId = commentatorParentId,
                CategoryNoterId = categoryNoterId
            };

            // The user record is saved before the activity goes to the store, so if the store call
            // fails, the user list already holds the activity.
            User.Activities.Add(activity);
            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);
        }

        public void Remove(Guid reactionId)
        {
            // Captured before RemoveAll so its Id stays available. When nothing matches, only the
            // user save happens.
            var possibleActivity = _activityFinder.Find(User.Activities, reactionId);
            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a, reactionId));
            UserUpdater.UpdateUser(User);

            if (possibleActivity == null)
            {
                return;
            }

            ActivityUpdater.Remove(possibleActivity.Id);
        }
    }
}

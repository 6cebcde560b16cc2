/*
 * Abstract base for the comment activity updaters, which supplies removal by comment id through
 * the unnamed ICommentActivityFinder registration.
 */
using System;
using Common.Containers;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Updaters.Activities
{
    public abstract class CommentActivityUpdater : UserActivityUpdater, ICommentActivityUpdater
    {
        private readonly ICommentActivityFinder _activityFinder;

        protected CommentActivityUpdater(UserConversations user)
            : base(user)
        {
            _activityFinder = UnityContainerCommon.GetContainer().Resolve<ICommentActivityFinder>();
        }

        public void Remove(Guid commentId)
        {
            var activity = _activityFinder.Find(User.Activities, commentId);
            // Every entry carrying this comment id is dropped from the user's list, but only the
            // first one found above is deleted from the store. When nothing matches, the user is
            // still saved.
            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a, commentId));
            UserUpdater.UpdateUser(User);
            if (activity == null)
            {
                return;
            }
            ActivityUpdater.Remove(activity.Id);
        }
    }
}

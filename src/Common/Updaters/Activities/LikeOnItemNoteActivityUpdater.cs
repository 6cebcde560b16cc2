using Common.Containers;
using Common.Notes;
using Common.SharedObject.Conversations;
using System;
using Unity;

namespace Common.Updaters.Activities
{
    public abstract class LikeOnItemNoteActivityUpdater : UserActivityUpdater, ILikeOnItemNoteActivityUpdater
    {
        protected LikeOnItemNoteActivityUpdater(UserConversations user)
            : base(user)
        {
        }

        public void Remove(Guid roleNoteId, string likerId, ElementNoterType type)
        {
            var activityFinder = Container.Resolve<ILikeOnItemNoteActivityFinder>(type.ToString());

            var possibleActivity = activityFinder.Find(User.Activities, roleNoteId, likerId);
            User.Activities.RemoveAll(a => activityFinder.ActivityPredicate(a, roleNoteId, likerId));
            UserUpdater.UpdateUser(User);

            if (possibleActivity == null)
            {
                return;
            }

            ActivityUpdater.Remove(possibleActivity.Id);
        }
    }
}

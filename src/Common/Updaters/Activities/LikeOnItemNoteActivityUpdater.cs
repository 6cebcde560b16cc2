/*
 * Shared removal for all like-on-note updaters. The note kind selects a named finder from the
 * container, and matches are cleaned from both the user's embedded list and the separate activity
 * store.
 */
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

        public void Remove(Guid itemNoteId, string likerId, ElementNoterType type)
        {
            // The finder is resolved by the enum value's name; a name with no registration makes
            // Resolve throw.
            var activityFinder = Container.Resolve<ILikeOnItemNoteActivityFinder>(type.ToString());

            // The match is captured before RemoveAll so its Id is still known for the store
            // removal. Every match leaves the user list, but only the first is removed from the
            // store.
            var possibleActivity = activityFinder.Find(User.Activities, itemNoteId, likerId);
            User.Activities.RemoveAll(a => activityFinder.ActivityPredicate(a, itemNoteId, likerId));
            UserUpdater.UpdateUser(User);

            if (possibleActivity == null)
            {
                return;
            }

            ActivityUpdater.Remove(possibleActivity.Id);
        }
    }
}

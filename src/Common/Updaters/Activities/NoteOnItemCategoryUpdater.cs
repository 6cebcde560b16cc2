/*
 * Removes a category-note activity from both the user's activity list and the shared activity
 * store, using a finder resolved once in the constructor and reused on every call.
 */
using Common.Containers;
using Common.SharedObject.Conversations;
using System;
using Unity;

namespace Common.Updaters.Activities
{
    public abstract class NoteOnItemCategoryUpdater : UserActivityUpdater, INoteOnItemActivityUpdater
    {
        protected readonly INoteOnItemCategoryActivityFinder ActivityFinder;

        protected NoteOnItemCategoryUpdater(UserConversations user)
            : base(user)
        {
            ActivityFinder = Container.Resolve<INoteOnItemCategoryActivityFinder>();
        }

        public void Remove(Guid noteId)
        {
            var possibleActivity = ActivityFinder.Find(User.Activities, noteId);
            // RemoveAll clears every matching entry from the user's list, while only the first
            // match found above has its id removed from the store.
            User.Activities.RemoveAll(a => ActivityFinder.ActivityPredicate(a, noteId));
            UserUpdater.UpdateUser(User);

            // With no match the store is left untouched, though the user is still saved.
            if (possibleActivity == null)
            {
                return;
            }

            ActivityUpdater.Remove(possibleActivity.Id);
        }
    }
}

/*
 * Removes a role-note activity from the user's activity list, saves the user, then deletes the
 * same activity from the shared store; the finder is resolved once per updater.
 */
using Common.Containers;
using Common.SharedObject.Conversations;
using System;
using Unity;

namespace Common.Updaters.Activities
{
    public abstract class NoteOnItemRoleUpdater : UserActivityUpdater, INoteOnItemActivityUpdater
    {
        protected readonly INoteOnRoleRoleActivityFinder ActivityFinder;

        protected NoteOnItemRoleUpdater(UserConversations user)
            : base(user)
        {
            ActivityFinder = Container.Resolve<INoteOnRoleRoleActivityFinder>();
        }

        public void Remove(Guid noteId)
        {
            // The first match is taken before the list is pruned, since RemoveAll would otherwise
            // leave no id for the store removal.
            var possibleActivity = ActivityFinder.Find(User.Activities, noteId);
            User.Activities.RemoveAll(a => ActivityFinder.ActivityPredicate(a, noteId));
            UserUpdater.UpdateUser(User);

            // With no match only the user save happens.
            if (possibleActivity == null)
            {
                return;
            }

            ActivityUpdater.Remove(possibleActivity.Id);
        }
    }
}

/*
 * Records and removes likes in two places: the user's activity list, saved through the user
 * updater, and the shared activity store. Subclasses choose the removal finder through their
 * entity type.
 */
using System.Collections.Generic;
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Updaters.Activities
{
    public abstract class LikeOnItemActivityUpdater : UserActivityUpdater, ILikeOnItemActivityUpdater
    {
        protected abstract LikeOnEnityActivityType GetEntityType();

        protected LikeOnItemActivityUpdater(UserConversations user)
            : base(user)
        {
        }

        protected void AddActivity(ActivityData activity)
        {
            User.Activities.Add(activity);
            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);
        }

        public void Remove(string itemId, string likerId)
        {
            // The finder is resolved by the entity type's name, so each type needs a matching
            // named registration.
            var activityFinder = Container.Resolve<ILikeOnEnityActivityFinder>(GetEntityType().ToString());

            // The match is captured before RemoveAll, which would otherwise leave no id to remove
            // from the store.
            var possibleActivity = activityFinder.Find(User.Activities, itemId, likerId);
            User.Activities.RemoveAll(a => activityFinder.ActivityPredicate(a, itemId, likerId));
            UserUpdater.UpdateUser(User);

            if (possibleActivity == null)
            {
                return;
            }

            ActivityUpdater.Remove(possibleActivity.Id);
        }
    }
}

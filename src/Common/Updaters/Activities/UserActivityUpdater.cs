/*
 * Base for updaters that change a user's activity list. The protected constructor chains to a
 * private one that resolves the dependencies from the shared Unity container, and the user is kept
 * for the updater's life. Add writes to both the user and the activity store; Remove changes only
 * the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using Common.Updaters.Users;
using MoreLinq;
using Unity;

namespace Common.Updaters.Activities
{
    public abstract class UserActivityUpdater : IUserActivityUpdater
    {
        protected readonly IUserUpdater UserUpdater;
        protected readonly IActivityFactory ActivityFactory;
        protected readonly IActivityUpdater ActivityUpdater;
        protected readonly IUnityContainer Container;

        protected readonly UserConversations User;

        private UserActivityUpdater()
        {
            Container = UnityContainerCommon.GetContainer();
            UserUpdater = Container.Resolve<IUserUpdater>();
            ActivityFactory = Container.Resolve<IActivityFactory>();
            ActivityUpdater = Container.Resolve<IActivityUpdater>();
        }

        protected UserActivityUpdater(UserConversations user) : this()
        {
            if(user == null) throw  new ArgumentNullException(nameof(user));
            // A null list is replaced here so Add and Remove can use it without further checks.
            if (user.Activities == null) user.Activities = new List<ActivityData>();
            User = user;
        }

        protected void Add(ActivityData activity)
        {
            activity.UpdatedDate = DateTime.Now;
            // An activity is appended only if no entry shares its Id, so a reused activity is not
            // duplicated. The user and the activity store are still written each time.
            if (User.Activities.All(a => a.Id != activity.Id)) User.Activities.Add(activity);
            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);
        }

        public void Remove(string activityId)
        {
            if(User.Activities == null) return;
            // Every activity with that id is removed, and ActivityUpdater is not called.
            User.Activities.RemoveAll(a=>a.Id == activityId);
            UserUpdater.UpdateUser(User);
        }
    }
}

using System;
using Common.SharedObject.Conversations;
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using MoreLinq;
using Unity;

namespace Common.Updaters.Activities.Critics
{
    /// <summary>
    /// Shared Remove for activities keyed by a critic id; the finder is resolved from the container
    /// once, in the constructor.
    /// </summary>
    public abstract class CriticOnEnityActivityUpdater : UserActivityUpdater,ICriticOnEnityActivityUpdater
    {
        protected readonly ICriticOnEntityActivityFinder ActivityFinder;
        protected CriticOnEnityActivityUpdater(UserConversations user) : base(user)
        {
            ActivityFinder = Container.Resolve<ICriticOnEntityActivityFinder>();
        }
        
        public void Remove(Guid criticId)
        {
            // The match is looked up before RemoveAll runs, because after that call the entry is
            // no longer in the list.
            var activity = ActivityFinder.Find(User.Activities, criticId);
            User.Activities.RemoveAll(a=>ActivityFinder.ActivityPredicate(a, criticId));
            // The user is saved even when nothing matched, so this call runs on every Remove.
            UserUpdater.UpdateUser(User);
            // The activity store is only touched when an activity for this critic was found;
            // otherwise Remove ends after saving the user.
            if(activity == null) return;
            ActivityUpdater.Remove(activity.Id);
        }
    }
    

    public class CriticOnMovieActivityUpdater : CriticOnEnityActivityUpdater,ICriticOnFilmActivityUpdater
    {
        public CriticOnMovieActivityUpdater(UserConversations user) : base(user)
        {
        }

        public void Add(Guid criticId, string filmId, string userCritic, ICriticOnEnityType type)
        {
            // If the user already has an activity for this criticId, it is reused, and the factory
            // is only resolved and called when none exists. Either way the result goes to the
            // inherited Add.
            var activity = ActivityFinder.Find(User.Activities, criticId) ?? Container.Resolve<ICriticOnFilmFactory>().CreateData(ActivityFactory.Create(User.Id), criticId, filmId, userCritic, type);
            Add(activity);
        }
    }
}

using System;
using Common.Containers;
using Common.SharedObject.Conversations;
using Common.Datas.CollectionFactories.Activities;
using MoreLinq;
using Unity;

namespace Common.Updaters.Activities.Critics
{
    /// <summary>
    /// Base for updaters that remove a like on a critic. The pair of critic id and liker id
    /// identifies the activity, so one critic can carry separate like activities for different
    /// likers.
    /// </summary>
    public abstract class LikeOnCriticEntityActivityUpdater : UserActivityUpdater, ILikeOnCriticEntityActivityUpdater
    {
        private readonly ILikeCriticOnEntityActivityFinder _activityFinder;

        protected LikeOnCriticEntityActivityUpdater(UserConversations user) : base(user)
        {
            _activityFinder = Container.Resolve<ILikeCriticOnEntityActivityFinder>();
        }

        public void Remove(Guid criticId, string likerId)
        {
            // The match is found before RemoveAll deletes it from the list; it is needed
            // afterwards for its Id.
            var activity = _activityFinder.Find(User.Activities, criticId, likerId);
            User.Activities.RemoveAll(a=>_activityFinder.ActivityPredicate(a, criticId, likerId));
            // The user is saved whether or not anything matched. The activity store is then only
            // updated when a match existed.
            UserUpdater.UpdateUser(User);
            if(activity == null) return;
            ActivityUpdater.Remove(activity.Id);
        }
    }

    public class LikeOnCritricFilmActivityUpdater : LikeOnCriticEntityActivityUpdater,ILikeOnCritricFilmActivityUpdater
    {
        public LikeOnCritricFilmActivityUpdater(UserConversations user) : base(user)
        {
        }

        public void Add(string ownerCritic, string filmId, Guid criticId, string liker, ICriticOnEnityType type)
        {
            // Unlike CriticOnMovieActivityUpdater.Add, this does not look for an existing activity
            // first, so each call builds a new record. type must be LikeOnCriticMovie or
            // LikeOnCriticSeries or the factory throws.
            var activity = Container.Resolve<ILikeOnCriticFilmFactory>().CreateData(ActivityFactory.Create(User.Id),
                criticId, filmId, ownerCritic, liker, type);
            Add(activity);
        }
    }
}

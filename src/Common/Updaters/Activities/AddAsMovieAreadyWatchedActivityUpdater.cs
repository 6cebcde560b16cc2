/*
 * Keeps one AddAsMovieAreadyWatchedData activity per movie for a user, and mirrors each change in
 * the user's own Activities list and in the separate activity store. The finder comes from the
 * container under the AddAsMovieAreadyWatched name.
 */
using System;
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Updaters.Activities
{
    public class AddAsMovieAreadyWatchedActivityUpdater : UserActivityUpdater, IAddMovieActivityUpdater
    {
        private readonly IMovieActivityFinder _activityFinder;

        public AddAsMovieAreadyWatchedActivityUpdater(UserConversations user) : base(user)
        {
            _activityFinder = UnityContainerCommon.GetContainer().Resolve<IMovieActivityFinder>(MovieActivityFinder.AddAsMovieAreadyWatched.ToString());
        }

        public void Add(string movieId)
        {
            // When an entry already exists, its Date is set to local now instead of adding a
            // second entry. Both branches then save the user and upsert the same record.
            var activity = _activityFinder.Find(User.Activities, movieId);
            if (activity != null)
            {
                activity.Date = DateTime.Now;
            }
            else
            {
                activity = new AddAsMovieAreadyWatchedData(ActivityFactory.Create(User.Id))
                {
                    MovieId = movieId
                };
                User.Activities.Add(activity);
            }

            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);
        }

        public void RemoveMovieActivity(string movieId)
        {
            // The entry is taken before RemoveAll, so its Id is still available for deleting it
            // from the store.
            var activity = _activityFinder.Find(User.Activities, movieId);
            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a, movieId));
            UserUpdater.UpdateUser(User);
            if (activity == null)
            {
                return;
            }
            ActivityUpdater.Remove(activity.Id);
        }
    }
}

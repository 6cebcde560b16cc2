/*
 * Adds and removes the activity for a reaction to a comment on a movie. The user's activity list
 * is changed and saved first, then the activity store is updated. The reaction id is the key for
 * removal.
 */
using System;
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Updaters.Activities
{
    public class ReactionOnCommentMovieUpdater :  UserActivityUpdater, IReactionOnCommentMovieUpdater
    {
        private readonly IReactionActivityFinder _activityFinder;
        public ReactionOnCommentMovieUpdater(UserConversations user)
            : base(user)
        {
            // Resolved under the Movie name; this finder decides which activities Remove can
            // match.
            _activityFinder = UnityContainerCommon.GetContainer().Resolve<IReactionActivityFinder>(ReactionActivityType.Movie.ToString());
        }

        public void Add(Guid reactionId, string movieId, Guid parentCommentId, 
            string parentCommentatorUser,  
            string reactionUserId)
        {
            // parentCommentatorUser is stored as CommentatorParentId, and parentCommentId as
            // CommentParentId.
            var activity = new ReactionOnCommentMovieData(ActivityFactory.Create(User.Id))
            {
                ReactionId = reactionId,
                MovieId = movieId,
                CommentatorParentId = parentCommentatorUser,
                CommentParentId = parentCommentId,
                ReactionUserId = reactionUserId
            };

            // The user save comes before ActivityUpdater.Add, the same order as in the
            // category-note reaction updater.
            User.Activities.Add(activity);
            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);
        }

        public void Remove(Guid reactionId)
        {
            // If several activities match, all leave the user list, but only the first is removed
            // from the store by Id.
            var possibleActivity = _activityFinder.Find(User.Activities, reactionId);
            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a, reactionId));
            UserUpdater.UpdateUser(User);

            if (possibleActivity == null)
            {
                return;
            }

            ActivityUpdater.Remove(possibleActivity.Id);
        }
    }
}

using System;
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Updaters.Activities
{
    /// <summary>
    /// Keeps a user's activities for reactions on comments under role notes in step with the shared
    /// activity store. The finder is resolved from the container under the registration name
    /// RoleNote, so it must be registered with that name. Add and Remove both change the user's
    /// list first, save the user, and only then touch the activity store.
    /// </summary>
    public class ReactionOnCommentRoleNoteUpdater : UserActivityUpdater, IReactionOnCommentRoleNoteUpdater 
    {
        private readonly IReactionActivityFinder _activityFinder;

        public ReactionOnCommentRoleNoteUpdater(UserConversations user) : base(user)
        {
            _activityFinder = UnityContainerCommon.GetContainer().Resolve<IReactionActivityFinder>(ReactionActivityType.RoleNote.ToString());
        }        

        public void Add(Guid reactionId, string movieId, Guid commentParentId, Guid roleNoteId, string reactionUserId, string roleNoterId, string commentatorParentId)
        {
            var data = new ReactionOnCommentRoleNoteData(ActivityFactory.Create(User.Id)) {
                ReactionId = reactionId,
                MovieId = movieId,
                CommentParentId = commentParentId,
                RoleNoteId = roleNoteId,
                ReactionUserId = reactionUserId,
                RoleNoterId = roleNoterId,
                CommentatorParentId=commentatorParentId
            };
            // The order is list, user save, then store. If the store call fails, the saved user
            // already holds the activity.
            User.Activities.Add(data);
            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(data);
        }

        public void Remove(Guid reactionId)
        {
            // The match is taken before RemoveAll so its Id is still available for the store
            // removal below.
            var activity = _activityFinder.Find(User.Activities, reactionId);
            User.Activities.RemoveAll(a=>_activityFinder.ActivityPredicate(a, reactionId));
            // The user is saved even when no activity matched reactionId. The store is only
            // updated when one was found.
            UserUpdater.UpdateUser(User);
            if(activity == null) return;
            ActivityUpdater.Remove(activity.Id);
        }
    }
}

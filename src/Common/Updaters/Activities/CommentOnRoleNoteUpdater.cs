/*
 * Records a user activity for a comment on a role note attached to a movie, stored as a
 * CommentOnMovieRoleNoteData record.
 */
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Activities
{
    public class CommentOnRoleNoteUpdater : CommentActivityUpdater, ICommentOnMovieRoleNoteUpdater
    {
        public CommentOnRoleNoteUpdater(UserConversations user) : base(user)
        {
        }

        public void Add(Guid commentId, string movieId, Guid roleNoteId, string commentatorId, string roleNoterId)
        {
            // Every call creates a new record, with roleNoteId placed in the RoleNote property
            // beside the movie, commentator and noter ids.
            var activity = new CommentOnMovieRoleNoteData(ActivityFactory.Create(User.Id))
            {
                CommentId = commentId,
                MovieId = movieId,
                RoleNote = roleNoteId,
                CommentatorId = commentatorId,
                RoleNoterId = roleNoterId
            };
            Add(activity);
        }
    }
}

/*
 * Records a like on a role note for a movie. Add stores the movie id, note id, liker and the
 * note's author, and removal by note and liker comes from LikeOnItemNoteActivityUpdater.
 */
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Activities
{
    public class LikeOnMovieRoleNoteActivityUpdater : LikeOnItemNoteActivityUpdater, ILikeOnMovieRoleNoteActivityUpdater
    {
        public LikeOnMovieRoleNoteActivityUpdater(UserConversations user)
            : base(user)
        {
        }

        public void Add(string movieId, Guid roleNoteId, string likerId, string roleNoterId)
        {
            var activity = new LikeOnMovieRoleNoteData(ActivityFactory.Create(User.Id))
            {
                MovieId = movieId,
                RoleNote = roleNoteId,
                LikerId = likerId,
                RoleNoterId = roleNoterId
            };
            // Saving goes through the inherited Add overload.
            Add(activity);
        }
    }
}

/*
 * Records a user activity for a comment on a movie: each call builds one record from
 * ActivityFactory.Create(User.Id) and hands it to the inherited Add overload.
 */
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Activities
{
    public class CommentOnMovieActivityUpdater : CommentActivityUpdater, ICommentOnEntityActivityUpdater
    {
        public CommentOnMovieActivityUpdater(UserConversations user)
            : base(user)
        {
        }

        public void Add(Guid commentId, string movieId, string commentatorId)
        {
            // Only the comment, movie and commentator ids are stored, and no existing entry is
            // looked up first.
            var activity = new CommentOnMovieData(ActivityFactory.Create(User.Id))
            {
                CommentId = commentId,
                MovieId = movieId,
                CommentatorId = commentatorId
            };
            Add(activity);
        }
    }
}

/*
 * Builds a ReactionOnCommentMovieResponse for a reply to a comment posted directly on a movie. The
 * movie comes from the movie bulk loader, the parent comment from the movie's Comments, the
 * reaction from the parent's nested Comments, and both users from the user loader. A missing
 * parent or reaction is logged and returns null, while a missing movie or user throws.
 */
using System;
using System.Linq;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using NLog;

namespace Common.Core.Activities.Builders
{
    public class ReactionOnCommentMovieResponseBuilder : ActivityResponseBuilder
    {
        public ReactionOnCommentMovieResponseBuilder(ILogger logger, ActivityData activity, System.Collections.Generic.ICollection<IActivitiesBulkLoader> loaders)
            : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            // A null ActivityData or any type other than ReactionOnCommentMovieData ends in
            // InvalidCastException.
            var localActivity = ActivityData as ReactionOnCommentMovieData;
            if (localActivity == null)
            {
                throw new InvalidCastException(nameof(ActivityData));
            }

            var moviesLoader = GetMovieLoader();
            var usersLoader = GetUserLoader();

            var localMovie = moviesLoader.GetEntityItem(localActivity.MovieId) as Cinema;
            if (localMovie == null)
            {
                throw new Exception($"movie with {localActivity.MovieId} does longer exist");
            }

            // The parent is matched against the movie's top-level comments by CommentParentId, and
            // the first match wins if ids repeat.
            var parent = localMovie.Comments.FirstOrDefault(a => a.Id == localActivity.CommentParentId);

            if (parent == null)
            {
                Logger.Error($"activity with {localActivity.CommentParentId} exist but related comment does longer exist");
                return null;
            }

            // Only the children of that parent are searched, so ReactionId must belong to a reply
            // under CommentParentId.
            var comment = parent.Comments.FirstOrDefault(a => a.Id == localActivity.ReactionId);

            if (comment == null)
            {
                Logger.Error($"activity with {localActivity.ReactionId} exist but related comment does longer exist");
                return null;
            }

            // The users are loaded only after both comments are found, so a vanished comment
            // returns null without checking whether its users still exist.
            var localCommentatorParent = usersLoader.GetEntityItem(localActivity.CommentatorParentId) as UserConversations;
            if (localCommentatorParent == null)
            {
                throw new Exception($"user with {localActivity.CommentatorParentId} does longer exist");
            }

            var reactionuser = usersLoader.GetEntityItem(localActivity.ReactionUserId) as UserConversations;
            if (reactionuser == null)
            {
                throw new Exception($"user with {localActivity.ReactionUserId} does longer exist");
            }

            // The movie is reduced with MovieDataReducer, not built against any user.
            return new ReactionOnCommentMovieResponse(ActivityResponseFactory.Create(localActivity))
            {
                Movie = MovieDataReducer.GetMovie(localMovie),
                Comment = comment,
                ParentComment = parent,
                CommentatorParentUser = UserDataReducer.GetUser(localCommentatorParent),
                Commentator = UserDataReducer.GetUser(reactionuser)
            };
        }
    }
}

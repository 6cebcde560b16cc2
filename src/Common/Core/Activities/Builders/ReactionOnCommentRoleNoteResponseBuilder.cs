/*
 * Builds a ReactionOnCommentRoleNoteResponse for a reply to a comment on a movie role note. It
 * loads the movie and the role noter, then finds the role note among the movie's actors with
 * IEvaluatedRoleFinder. It then finds the parent comment in that note and the reaction among the
 * parent's replies, loading the parent's commentator and the reacting user along the way. Missing
 * entities throw, except the two comments, which are logged and give null.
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
using Unity;

namespace Common.Core.Activities.Builders
{
    public class ReactionOnCommentRoleNoteResponseBuilder : ActivityResponseBuilder
    {
        public ReactionOnCommentRoleNoteResponseBuilder(ILogger logger, ActivityData activity, System.Collections.Generic.ICollection<IActivitiesBulkLoader> loaders)
            : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            // A null ActivityData or any type other than ReactionOnCommentRoleNoteData fails with
            // InvalidCastException.
            var localActivity = ActivityData as ReactionOnCommentRoleNoteData;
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

            // The role noter is loaded before the note lookup, and it is also used to build the
            // movie view and the RoleNoter field.
            var localRoleNoter = usersLoader.GetEntityItem(localActivity.RoleNoterId) as UserConversations;
            if (localRoleNoter == null)
            {
                throw new Exception($"user with {localActivity.RoleNoterId} does longer exist");
            }

            // RoleNoteId is looked up among localMovie.Actors; unlike the comment lookups, an
            // absent note throws rather than returning null.
            var rolenote = Container.Resolve<IEvaluatedRoleFinder>().Find(localMovie.Actors, localActivity.RoleNoteId);
            if (rolenote == null)
            {
                throw new Exception($"user {localActivity.RoleNoterId} has not note on movie {localActivity.MovieId}");
            }

            // The comment chain runs from note to parent comment to reaction, and each level is
            // searched only inside the one above it.
            var parent = rolenote.Comments.FirstOrDefault(a => a.Id == localActivity.CommentParentId);

            if (parent == null)
            {
                Logger.Error($"activity with {localActivity.CommentParentId} exist but related comment does longer exist");
                return null;
            }

            // The parent commentator is loaded between the two comment lookups, so a missing user
            // here throws even when the reaction itself is gone.
            var localCommentatorParent = usersLoader.GetEntityItem(localActivity.CommentatorParentId) as UserConversations;
            if (localCommentatorParent == null)
            {
                throw new Exception($"user with {localActivity.CommentatorParentId} does longer exist");
            }

            var comment = parent.Comments.FirstOrDefault(a => a.Id == localActivity.ReactionId);

            if (comment == null)
            {
                Logger.Error($"activity with {localActivity.ReactionId} exist but related comment does longer exist");
                return null;
            }

            // The reacting user is loaded last and becomes Commentator in the response, while the
            // parent comment's author becomes CommentatorParentUser.
            var reactionuser = usersLoader.GetEntityItem(localActivity.ReactionUserId) as UserConversations;
            if (reactionuser == null)
            {
                throw new Exception($"user with {localActivity.ReactionUserId} does longer exist");
            }

            return new ReactionOnCommentRoleNoteResponse(ActivityResponseFactory.Create(localActivity))
            {
                Commentator = UserDataReducer.GetUser(reactionuser),
                Movie = MovieWithUserGlobalNoteBuilder.Create(localMovie, localRoleNoter),
                Comment = comment,
                ParentComment = parent,
                RoleNote = rolenote,
                CommentatorParentUser = UserDataReducer.GetUser(localCommentatorParent),
                RoleNoter = UserDataReducer.GetUser(localRoleNoter)
            };
        }
    }
}

/*
 * Builds a CommentOnRoleNoteResponse for a comment left on a movie role note, starting from a
 * CommentOnMovieRoleNoteData activity. The movie and both users come from the base builder's bulk
 * loaders. The role note is found among the movie's actors through IEvaluatedRoleFinder, resolved
 * from the Unity Container, and the comment is then found inside that note. A missing movie, user
 * or role note throws, while a missing comment is logged and gives null.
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
    public class CommentOnRoleNoteResponseBuilder : ActivityResponseBuilder
    {
        public CommentOnRoleNoteResponseBuilder(ILogger logger, ActivityData activity, System.Collections.Generic.ICollection<IActivitiesBulkLoader> loaders)
            : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            // The base class's argument check runs before the activity is cast.
            CheckArgumentNullException();

            // A null ActivityData and one of a different type both end in InvalidCastException.
            var localActivity = ActivityData as CommentOnMovieRoleNoteData;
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

            var localCommentator = usersLoader.GetEntityItem(localActivity.CommentatorId) as UserConversations;
            if (localCommentator == null)
            {
                throw new Exception($"user with {localActivity.CommentatorId} does longer exist");
            }

            // The role noter is needed twice: it is reduced into RoleNoter, and the movie view is
            // built against it.
            var localRoleNoter = usersLoader.GetEntityItem(localActivity.RoleNoterId) as UserConversations;
            if (localRoleNoter == null)
            {
                throw new Exception($"user with {localActivity.RoleNoterId} does longer exist");
            }


            // The role note is located by the activity's RoleNote key among the movie's actors,
            // and its Comments are then searched for the comment.
            var noteWithComment = Container.Resolve<IEvaluatedRoleFinder>().Find(localMovie.Actors, localActivity.RoleNote);
            if (noteWithComment == null)
            {
                throw new Exception($"user {localActivity.RoleNoterId} has not note on movie {localActivity.MovieId}");
            }

            // Matching is by the activity's CommentId, and the first match wins if ids repeat.
            var comment = noteWithComment.Comments.FirstOrDefault(a => a.Id == localActivity.CommentId);

            if (comment == null)
            {
                Logger.Error($"activity with {localActivity.CommentId} exist but related comment does longer exist");
                return null;
            }

            // ReSharper disable once UseNullPropagation
            return new CommentOnRoleNoteResponse(ActivityResponseFactory.Create(localActivity))
            {
                Commentator = UserDataReducer.GetUser(localCommentator),
                Movie = MovieWithUserGlobalNoteBuilder.Create(localMovie, localRoleNoter),
                RoleNoter = UserDataReducer.GetUser(localRoleNoter),
                Comment = comment,
                RoleNote = noteWithComment
            };
        }
    }
}

/*
 * Builds a ReactionOnCommentCategoryNoteResponse for a reply to a comment on a movie category
 * note. The movie and the three users involved (category noter, parent commentator and reacting
 * user) come from the base builder's bulk loaders. The category note is found in the movie's
 * LocalCritics through IEvaluatedRoleFinder, the parent comment inside that note, and the reaction
 * inside the parent's own Comments. Lookups run in that nesting order, so a missing parent or
 * reaction is logged and returns null before the later user lookups run. A missing movie, user or
 * category note throws.
 */
using System;
using System.Linq;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.Factories;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using NLog;
using Unity;

namespace Common.Core.Activities.Builders
{
    public class ReactionOnCommentCategoryNoteResponseBuilder : ActivityResponseBuilder
    {
        public ReactionOnCommentCategoryNoteResponseBuilder(ILogger logger, ActivityData activity, System.Collections.Generic.ICollection<IActivitiesBulkLoader> loaders)
            : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            // The base argument check runs first, then the cast, which rejects any activity other
            // than ReactionOnCommentCategoryData with InvalidCastException.
            CheckArgumentNullException();

            var localActivity = ActivityData as ReactionOnCommentCategoryData;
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

            var localCategoryNoter = usersLoader.GetEntityItem(localActivity.CategoryNoterId) as UserConversations;
            if (localCategoryNoter == null)
            {
                throw new Exception($"user with {localActivity.CategoryNoterId} does longer exist");
            }

            // The category note is searched in LocalCritics rather than in Actors, as the
            // role-note builders do, but with the same IEvaluatedRoleFinder.
            var categoryNote = Container.Resolve<IEvaluatedRoleFinder>().Find(localMovie.LocalCritics, localActivity.CategoryNoteId);
            if (categoryNote == null)
            {
                throw new Exception($"activity with {localActivity.CategoryNoteId} exist but related categoryNote does longer exist");
            }

            // Comments are two levels deep: the parent is a comment on the note, and the reaction
            // is a comment nested under that parent.
            var parent = categoryNote.Comments.FirstOrDefault(a => a.Id == localActivity.CommentParentId);

            if (parent == null)
            {
                Logger.Error($"activity with {localActivity.CommentParentId} exist but related comment does longer exist");
                return null;
            }

            // The parent's author is loaded only after the parent comment is found, so a vanished
            // parent returns null without checking this user.
            var localCommentatorParent = usersLoader.GetEntityItem(localActivity.CommentatorParentId) as UserConversations;
            if (localCommentatorParent == null)
            {
                throw new Exception($"user with {localActivity.CommentatorParentId} does longer exist");
            }

            // The reaction is searched only among the parent's children, so a reaction id attached
            // to another comment is treated as missing.
            var comment = parent.Comments.FirstOrDefault(a => a.Id == localActivity.ReactionId);

            if (comment == null)
            {
                Logger.Error($"activity with {localActivity.ReactionId} exist but related comment does longer exist");
                return null;
            }

            var reactionuser = usersLoader.GetEntityItem(localActivity.ReactionUserId) as UserConversations;
            if (reactionuser == null)
            {
                throw new Exception($"user with {localActivity.ReactionUserId} does longer exist");
            }

            // CategoryNote is converted through IEvaluatedFilmWithImageFactory instead of being
            // returned as found. The movie is built with MovieWithUserGlobalNoteBuilder against
            // the category noter.
            return new ReactionOnCommentCategoryNoteResponse(ActivityResponseFactory.Create(localActivity))
            {
                Movie = MovieWithUserGlobalNoteBuilder.Create(localMovie, localCategoryNoter),
                Comment = comment,
                ParentComment = parent,
                CategoryNoter = UserDataReducer.GetUser(localCategoryNoter),
                Commentator = UserDataReducer.GetUser(reactionuser),
                CategoryNote = Container.Resolve<IEvaluatedFilmWithImageFactory>().Create(categoryNote),
                CommentatorParentUser = UserDataReducer.GetUser(localCommentatorParent)
            };
        }
    }
}

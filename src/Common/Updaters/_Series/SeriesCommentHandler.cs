/*
 * Adds and removes comments on a series, and replies under existing comments, and repeats each
 * change in a per-user copy of the series. Every collaborator is resolved from the inherited
 * Container on each call, so no state is kept between calls. Each operation looks up the series by
 * entityId and throws if it is missing. It then edits the comment trees through
 * IElementCommentBuilder and saves through ISeriesUpdater and IUserUpdater. Top-level comments
 * also add or remove an activity entry; replies do not, and anything saved before a later throw
 * stays saved.
 */
using System;
using System.Linq;
using Common.Factories;
using Common.Providers._Series;
using Common.Providers.Users;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using Common.Updaters.Activities;
using Common.Updaters.Comments;
using Common.Updaters.Movies;
using Common.Updaters.Notes;
using Common.Updaters.Users;
using Unity;

namespace Common.Updaters._Series
{
    public class SeriesCommentHandler : ItemCommentHandler, IEntityCommentHandler
    {
        /// <summary>
        /// Needs both the series and the user to exist, and throws before changing anything
        /// otherwise. The new comment is placed on the user's copy and on the series, the user is
        /// saved before the series, and the activity entry comes last.
        /// </summary>
        public LocalComment AddComment(string identifier, string entityId, string comment)
        {
            var seriesProvider = Container.Resolve<ISeriesProvider>();
            var series = seriesProvider.GetSeriesId(entityId);
            if (series == null)
            {
                throw new Exception(string.Format("series with {0} does longer exist", entityId));
            }

            var userProvider = Container.Resolve<IUserProvider>();
            var user = userProvider.GetUserByIdentifier(identifier);
            if (user == null)
            {
                throw new Exception(string.Format("user with {0} does longer exist", identifier));
            }

            // The provider is resolved with the commenting user as its parameter, so GetSeries
            // returns that user's copy of the series; the result is not checked for null here.
            var seriesLikedAdderProvider = Container.Resolve<ISeriesLikedAdderProvider>(GetUserParameter(user));
            var seriesLiked = seriesLikedAdderProvider.GetSeries(series);

            var localComment = Container.Resolve<ICommentFactory>().CreateComment(identifier, comment);

            var elementCommentBuilder = Container.Resolve<IElementCommentBuilder>();
            elementCommentBuilder.AddComment(series, localComment);
            // One LocalComment instance goes into both trees, so it has the same Id in each;
            // Remove and the reply methods find it again by that Id.
            elementCommentBuilder.AddComment(seriesLiked, localComment);

            Container.Resolve<IUserUpdater>().UpdateUser(user);
            var seriesUpdater = Container.Resolve<ISeriesUpdater>();
            seriesUpdater.Update(series);
            var commentOnEntityActivityUpdater =
                Container.Resolve<ICommentOnEntityActivityUpdater>(CommentOnEntityActivityUpdaterType.Series.ToString(),
                    GetUserParameter(user));
            // The activity entry is keyed by the comment Id, which lets Remove delete it knowing
            // only comment.Id.
            commentOnEntityActivityUpdater.Add(localComment.Id, entityId, localComment.Commentator);

            return localComment;
        }

        /// <summary>
        /// Returns without error when the id is unknown. The series is always updated once the
        /// comment is found, but the commentator's copy only if it can be located.
        /// </summary>
        public void Remove(Guid id, string entityId)
        {
            var seriesProvider = Container.Resolve<ISeriesProvider>();
            var series = seriesProvider.GetSeriesId(entityId);
            if (series == null)
            {
                throw new Exception(string.Format("movie with {0} dose longer exist", entityId));
            }

            // The null-conditional makes a series with no Comments list act like one without the
            // comment.
            var comment = series.Comments?.FirstOrDefault(a => a.Id == id);
            if (comment == null)
            {
                return;
            }

            var elementCommentBuilder = Container.Resolve<IElementCommentBuilder>();
            var userProvider = Container.Resolve<IUserProvider>();
            var user = userProvider.GetUserByIdentifier(comment.Commentator);
            // Here the user's copy is found by matching Series?.Id in user.Series.Elements, not
            // through ISeriesLikedAdderProvider. A commentator who no longer exists gives null,
            // and only the series is changed.
            var seriesLiked = user?.Series.Elements.FirstOrDefault(a => a.Series?.Id == series.Id);
            if (seriesLiked != null)
            {
                elementCommentBuilder.RemoveComment(seriesLiked, id);
                Container.Resolve<IUserUpdater>().UpdateUser(user);
            }
            elementCommentBuilder.RemoveComment(series, id);
            Container.Resolve<ISeriesUpdater>().Update(series);

            // The activity updater needs the user as a parameter, so a missing commentator skips
            // this step after the series has already been saved.
            if (user == null)
            {
                return;
            }

            Container.Resolve<ICommentOnEntityActivityUpdater>(CommentOnEntityActivityUpdaterType.Series.ToString(),
                GetUserParameter(user)).Remove(comment.Id);
        }

        /// <summary>
        /// Attaches a reply under the top-level comment commentParentId. The copy that receives it
        /// belongs to the parent comment's author, not to the replying user.
        /// </summary>
        public LocalComment AddCommentToComment(string entityId, Guid commentParentId, string commentator,
            string comment)
        {
            var seriesProvider = Container.Resolve<ISeriesProvider>();
            var series = seriesProvider.GetSeriesId(entityId);

            if (series == null)
            {
                throw new Exception(string.Format("movie with {0} does longer exist", entityId));
            }

            var elementCommentBuilder = Container.Resolve<IElementCommentBuilder>();
            var userProvider = Container.Resolve<IUserProvider>();
            var localComment = Container.Resolve<ICommentFactory>().CreateComment(commentator, comment);

            //Add comment to liked series
            var parentComment = series.Comments.FirstOrDefault(a => a.Id == commentParentId);
            if (parentComment == null)
            {
                throw new Exception(string.Format("comment with {0} does longer exist", commentParentId));
            }

            var parentCommentor = userProvider.GetUserByIdentifier(parentComment.Commentator);
            if (parentCommentor == null)
            {
                throw new Exception(string.Format("user with {0} does longer exist", parentComment.Commentator));
            }

            // The replying user must exist even though only the parent author's copy is changed.
            var commenter = userProvider.GetUserByIdentifier(commentator);
            if (commenter == null)
            {
                throw new Exception(string.Format("user with {0} does longer exist", commentator));
            }

            //Add a comment to the series
            elementCommentBuilder.AddComment(parentComment, localComment);
            // The series is saved before the parent author's copy is fetched, so if the throw
            // below happens, the reply stays on the series only.
            Container.Resolve<ISeriesUpdater>().Update(series);

            var seriesLikedAdderProvider =
                Container.Resolve<ISeriesLikedAdderProvider>(GetUserParameter(parentCommentor));
            var seriesLiked = seriesLikedAdderProvider.GetSeries(series);

            if (seriesLiked == null)
            {
                throw new Exception(string.Format("movieLiked with  {0} does longer exist", series.Link));
            }

            var myContainingComment = seriesLiked.Comments.FirstOrDefault(a => a.Id == commentParentId);
            if (myContainingComment == null)
            {
                // The author's copy has no matching parent comment, so the reply is returned after
                // being saved on the series alone.
                return localComment;
            }

            elementCommentBuilder.AddComment(myContainingComment, localComment);
            Container.Resolve<IUserUpdater>().UpdateUser(parentCommentor);

            return localComment;
        }

        /// <summary>
        /// Unlike Remove, this throws when the series, the parent comment or the reply is missing.
        /// The reply is removed from the series and saved first, and then removed from the parent
        /// author's copy.
        /// </summary>
        public void RemoveCommentFromComment(Guid commentId, Guid commentParentId, string entityId)
        {
            var seriesProvider = Container.Resolve<ISeriesProvider>();
            var series = seriesProvider.GetSeriesId(entityId);
            if (series == null)
            {
                throw new Exception(string.Format("movie with {0} does longer exist", entityId));
            }
            var commentParent = series.Comments.FirstOrDefault(a => a.Id == commentParentId);
            if (commentParent == null)
            {
                throw new Exception(string.Format("comment with {0} does longer exist", commentParentId));
            }

            var comment = commentParent.Comments.FirstOrDefault(a => a.Id == commentId);
            if (comment == null)
            {
                throw new Exception(string.Format("comment with {0} does longer contain comment with {1}",
                    commentParentId, commentId));
            }

            //Remove comment from series
            var elementCommentBuilder = Container.Resolve<IElementCommentBuilder>();
            var userProvider = Container.Resolve<IUserProvider>();

            elementCommentBuilder.RemoveComment(commentParent, commentId);
            Container.Resolve<ISeriesUpdater>().Update(series);



            //Remove comment from seriesLiked
            var parentCommentor = userProvider.GetUserByIdentifier(commentParent.Commentator);
            // This check runs after the series has been saved without the reply, so throwing here
            // leaves that removal in place.
            if (parentCommentor == null)
            {
                throw new Exception(string.Format("user with {0} does longer exist", commentParent.Commentator));
            }

            var seriesLikedAdderProvider =
                Container.Resolve<ISeriesLikedAdderProvider>(GetUserParameter(parentCommentor));
            var seriesLiked = seriesLikedAdderProvider.GetSeries(series);
            // The copy returned by GetSeries is not checked for null before its Comments are read.
            var myContainingComment = seriesLiked.Comments.FirstOrDefault(a => a.Id == commentParentId);

            if (myContainingComment == null)
            {
                return;
            }

            elementCommentBuilder.RemoveComment(myContainingComment, commentId);
            Container.Resolve<IUserUpdater>().UpdateUser(parentCommentor);

            var commentor = userProvider.GetUserByIdentifier(comment.Commentator);
            if (commentor == null)
            {
                return;
            }
        }
    }
}

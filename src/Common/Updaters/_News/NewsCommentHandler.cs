/*
 * Adds and removes comments and replies on a news item, and saves the whole news document after
 * each change. Top-level comments also add or remove a comment activity for the commenting user,
 * resolved under the News name, while replies change only the news document. Every method loads
 * the news through INewsProvider and throws NewsNotExistException when it is absent.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Exceptions;
using Common.Providers.FNews;
using Common.Providers.Users;
using Common.SharedObject;
using Common.Updaters.Activities;
using Common.Updaters.Comments;
using Common.Updaters.Movies;
using Common.Updaters.Notes;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Updaters._News
{
    public class NewsCommentHandler : ItemCommentHandler, IEntityCommentHandler
    {
        public LocalComment AddComment(string commentator, string entityId, string comment)
        {
            if (commentator.IsNullOrEmpty())
            {
                throw new ArgumentNullException("commentator");
            }
            if (entityId.IsNullOrEmpty())
            {
                throw new ArgumentNullException("entityId");
            }
            if (comment.IsNullOrEmpty())
            {
                throw new ArgumentNullException("comment");
            }
            // All three strings are checked before any lookup. The user is then loaded before the
            // news, so a missing user is reported first.
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(commentator);
            if (user == null)
            {
                throw new UserNotExistException(commentator);
            }
            var news = Container.Resolve<INewsProvider>().GetNews(entityId);
            if (news == null)
            {
                throw new NewsNotExistException(entityId);
            }
            // The comment is created with the user's Id, not the commentator identifier passed in.
            // The activity below takes its commentator from the created comment.
            var localComment = Container.Resolve<ICommentFactory>().CreateComment(user.Id, comment);
            Container.Resolve<IElementCommentBuilder>().AddComment(news, localComment);
            Container.Resolve<INewsUpdater>().Update(news);
            // The activity is recorded only after the news is saved, so a failure here leaves the
            // comment stored without its activity.
            Container.Resolve<ICommentOnEntityActivityUpdater>(CommentOnEntityActivityUpdaterType.News.ToString(), GetUserParameter(user)).Add(
                localComment.Id, entityId, localComment.Commentator);
            return localComment;
        }

        public void Remove(Guid id, string entityId)
        {
            if (entityId.IsNullOrEmpty())
            {
                throw new ArgumentNullException("entityId");
            }
            var news = Container.Resolve<INewsProvider>().GetNews(entityId);
            if (news == null)
            {
                throw new NewsNotExistException(entityId);
            }
            // Only top-level comments are searched. An unknown id, or a news item with no comment
            // list, returns quietly without saving anything.
            var comm = news.Comments?.FirstOrDefault(a => a.Id == id);
            if (comm == null)
            {
                return;
            }
            Container.Resolve<IElementCommentBuilder>().RemoveComment(news, id);
            Container.Resolve<INewsUpdater>().Update(news);
            // The activity owner is found from the stored comment's Commentator. If no such user
            // exists, the comment is still gone from the saved news but no activity is removed.
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(comm.Commentator);
            if (user == null)
            {
                return;
            }
            Common.Containers.UnityContainerCommon.GetContainer()
                .Resolve<ICommentOnEntityActivityUpdater>(CommentOnEntityActivityUpdaterType.News.ToString(), GetUserParameter(user)).Remove(comm.Id);
        }

        public LocalComment AddCommentToComment(string entityId, Guid commentParentId, string commentator,
            string comment)
        {
            if (entityId.IsNullOrEmpty())
            {
                throw new ArgumentNullException("entityId");
            }
            if (comment.IsNullOrEmpty())
            {
                throw new ArgumentNullException("comment");
            }
            var news = Container.Resolve<INewsProvider>().GetNews(entityId);
            if (news == null)
            {
                throw new NewsNotExistException(entityId);
            }
            // The parent must be a top-level comment of the news item, so a reply nested under
            // another reply is not found here and throws.
            var commentParent = news.Comments?.FirstOrDefault(a => a.Id == commentParentId);
            if (commentParent == null)
            {
                throw new Exception(string.Format("comment with {0} does longer exist", commentParentId));
            }
            // The commentator is checked only by this lookup, which runs after the news and its
            // parent comment are found.
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(commentator);
            if (user == null)
            {
                throw new UserNotExistException(commentator);
            }
            var localComment = Container.Resolve<ICommentFactory>().CreateComment(user.Id, comment);
            // The reply is attached under its parent and the whole news document is saved. No
            // activity is recorded for replies.
            Container.Resolve<IElementCommentBuilder>().AddComment(commentParent, localComment);
            Container.Resolve<INewsUpdater>().Update(news);
            return localComment;
        }

        public void RemoveCommentFromComment(Guid commentId, Guid commentParentId, string entityId)
        {
            if (entityId.IsNullOrEmpty())
            {
                throw new ArgumentNullException("entityId");
            }
            var news = Container.Resolve<INewsProvider>().GetNews(entityId);
            if (news == null)
            {
                throw new NewsNotExistException(entityId);
            }
            // A missing parent throws here, whereas Remove returns quietly for a missing top-level
            // comment. Whether commentId exists under the parent is left to RemoveComment.
            var commentParent = news.Comments?.FirstOrDefault(a => a.Id == commentParentId);
            if (commentParent == null)
            {
                throw new Exception(string.Format("comment with {0} does longer exist", commentParentId));
            }
            Container.Resolve<IElementCommentBuilder>().RemoveComment(commentParent, commentId);
            Container.Resolve<INewsUpdater>().Update(news);
        }
    }
}

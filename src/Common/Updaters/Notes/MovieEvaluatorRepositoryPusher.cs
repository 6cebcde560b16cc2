/*
 * Base for actions that change an evaluated item of a movie and then save the whole Cinema through
 * MongoContext's CinemaFactory. The private constructor resolves the like, comment and
 * evaluate-item services from the shared Unity container, and the protected constructor chains to
 * it before storing the user, liked element and movie. Each public action edits either
 * ElementToEvaluate or a nested comment found by id through LocalCommentProvider, then calls
 * Commit, so each change is written at once. ElementToEvaluate must be set by a derived class
 * first: otherwise AddDescription throws, and the builders throw ArgumentNullException.
 */
using System;
using Common.Containers;
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Updaters.Notes
{
    public abstract class MovieEvaluatorRepositoryPusher : IEntityNoteActionor
    {
        protected readonly IElementLikeBuilder ElementLikeBuilder;
        protected readonly IElementCommentBuilder ElementCommentBuilder;
        protected Cinema Movie { get; }
        protected ElementBaseLiked ElementLiked { get; }
        protected EvaluatedItem ElementToEvaluate;
        protected readonly IEvaluateItemFactory EvaluateItemFactory;
        protected UserConversations User { get; }
        protected ILocalCommentProvider LocalCommentProvider;
        protected IUnityContainer Container;
        public abstract void Push();
        protected abstract EvaluatedItem GetItemToEvaluate();

        private MovieEvaluatorRepositoryPusher()
        {
            Container = UnityContainerCommon.GetContainer();
            ElementLikeBuilder = Container.Resolve<IElementLikeBuilder>();
            ElementCommentBuilder = Container.Resolve<IElementCommentBuilder>();
            EvaluateItemFactory = Container.Resolve<IEvaluateItemFactory>();
        }

        protected MovieEvaluatorRepositoryPusher(UserConversations user, ElementBaseLiked element, Cinema movie)
            : this()
        {
            User = user;
            Movie = movie;
            ElementLiked = element;

            // Makes sure the movie has an EvaluatePack for local critics before any action commits
            // it.
            if (Movie.LocalCritics == null)
                Movie.LocalCritics = new EvaluatePack();
        }

        protected void Commit()
        {
            // Sends the whole Movie object to the update, not just the edited item or comment.
            MongoContext.Instance.CinemaFactory.Update(Movie);
        }

        public void AddDescription(string description)
        {
            if (ElementToEvaluate == null)
                throw new InvalidCastException("ElementToEvaluate");

            ElementToEvaluate.Comment = description;
            // Changing the description also stamps the item with the local current time.
            ElementToEvaluate.Date = DateTime.Now;
            Commit();
        }

        public void Like(string liker, bool toLike)
        {
            ElementLikeBuilder.BuildLike(ElementToEvaluate, liker, toLike);
            Commit();
        }

        public void AddComment(LocalComment localComment)
        {
            ElementCommentBuilder.AddComment(ElementToEvaluate, localComment);
            Commit();
        }

        public void RemoveComment(Guid commentId)
        {
            ElementCommentBuilder.RemoveComment(ElementToEvaluate, commentId);
            Commit();
        }

        public void LikeComment(Guid commentId, string liker, bool toLike)
        {
            // A like on a nested comment follows the same one-like-per-liker rules as a like on
            // the item itself.
            ElementLikeBuilder.BuildLike(LocalCommentProvider.GetComment(commentId), liker, toLike);
            Commit();
        }

        public void AddCommentToComment(Guid commentId, LocalComment localComment)
        {
            ElementCommentBuilder.AddComment(LocalCommentProvider.GetComment(commentId), localComment);
            Commit();
        }

        public void RemoveCommentFromComment(Guid commentParentId, Guid commentId)
        {
            // Removes the reply commentId from the parent found by commentParentId; the builder
            // throws when that parent has no comment list.
            ElementCommentBuilder.RemoveComment(LocalCommentProvider.GetComment(commentParentId), commentId);
            Commit();
        }
    }
}

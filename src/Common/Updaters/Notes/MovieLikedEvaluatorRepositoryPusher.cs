/*
 * Applies notes to the element passed in, for a user whose movie list must contain the given movie
 * URL: a description, likes, comments, and likes and replies on those comments. The constructor
 * checks the movie entry and resolves the like and comment builders. Each public method changes
 * ElementToAdd or one of its comments, then saves the whole user through Commit.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Updaters.Notes
{
    public abstract class MovieLikedEvaluatorRepositoryPusher : RepositoryPusher, IEntityNoteActionor
    {
        protected readonly IElementLikeBuilder ElementLikeBuilder;
        protected readonly IElementCommentBuilder ElementCommentBuilder;
        private readonly ILocalCommentProvider _localCommentProvider;
        /// <summary>
        /// Found by link from movieUrl. The constructor throws when the user has no movie list or
        /// no matching entry, so every constructed instance has a non-null Movie.
        /// </summary>
        protected MovieLiked Movie { get; }
        protected MovieLikedEvaluatorRepositoryPusher(UserConversations user, IAddableToUserElements element, string movieUrl)
            :base(user,element)
        {
            if (User.Movies == null)
                throw new Exception("User.Movies is null");

            Movie =
                User.Movies.Elements.FirstOrDefault(a => a.GetLink() == movieUrl);

            if (Movie == null)
                throw new Exception($"{movieUrl} is not exist from user's movie list");

            ElementLikeBuilder = UnityContainerCommon.GetContainer().Resolve<IElementLikeBuilder>();
            ElementCommentBuilder = UnityContainerCommon.GetContainer().Resolve<IElementCommentBuilder>();
            // The comment provider is created only when the element implements ICommentables.
            // LikeComment, AddCommentToComment and RemoveCommentFromComment look comments up
            // through it, so they need such an element.
            var commentable = ElementToAdd as ICommentables;
            if (commentable == null) return;
            _localCommentProvider =
                UnityContainerCommon.GetContainer()
                    .Resolve<ILocalCommentProvider>(new ParameterOverride("commentables", commentable));
        }

        /// <summary>
        /// Throws InvalidCastException unless ElementToAdd is an ElementBaseLiked. Sets the text
        /// and stamps the current local time before saving.
        /// </summary>
        public void AddDescription(string description)
        {
            var element = ElementToAdd as ElementBaseLiked;
            if (element == null)
                throw new InvalidCastException(nameof(ElementToAdd));
            element.Comment = description;
            element.Date = DateTime.Now;
            Commit();
        }

        public void Like(string liker, bool toLike)
        {
            ElementLikeBuilder.BuildLike(ElementToAdd as ElementBaseLiked, liker, toLike);
            Commit();
        }

        public void AddComment(LocalComment localComment)
        {
            ElementCommentBuilder.AddComment(ElementToAdd as ElementBaseLiked, localComment);
            Commit();
        }

        public void RemoveComment(Guid commentId)
        {
            ElementCommentBuilder.RemoveComment(ElementToAdd as ElementBaseLiked, commentId);
            Commit();
        }

        public void LikeComment(Guid commentId, string liker, bool toLike)
        {
            // The comment is found by id through the provider built from the element, and the like
            // is then applied to that comment rather than to the element.
            ElementLikeBuilder.BuildLike(_localCommentProvider.GetComment(commentId), liker, toLike);
            Commit();
        }

        public void AddCommentToComment(Guid commentId, LocalComment localComment)
        {
            ElementCommentBuilder.AddComment(_localCommentProvider.GetComment(commentId), localComment);
            Commit();
        }

        public void RemoveCommentFromComment(Guid commentParentId, Guid commentId)
        {
            ElementCommentBuilder.RemoveComment(_localCommentProvider.GetComment(commentParentId), commentId);
            Commit();
        }
    }
}

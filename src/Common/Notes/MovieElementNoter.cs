/*
 * Base for noting one element of a movie for one user and for the social actions on that note:
 * description, likes, comments and replies. Each public action loads the noter and the movie again
 * from the stored identifiers, checks that the user's note (FindElement) and the movie's copy
 * (FindEvaluatedItem) exist, applies the change through Push to the user-side pusher and then the
 * movie-side pusher, and finally adds or removes an activity. Subclasses supply the finders,
 * pushers and activity updaters for their element kind. Checks run before any push, so a missing
 * user, note or comment stops the call before data changes.
 */
using System;
using System.Linq;
using Common.Exceptions;
using Common.Providers.Movies;
using Common.Providers.Users;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Updaters.Notes;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Notes
{
    public abstract class MovieElementNoter : Noter, IMovieElementNoter
    {
        /// <summary>
        /// Only identifiers are stored; every call reloads the user and the movie, so a long-lived
        /// noter works on current data.
        /// </summary>
        private readonly string _noter;
        private readonly string _movieId;

        /// <summary>
        /// A null or empty identifier throws ArgumentNullException, even when the value is an empty
        /// string rather than null.
        /// </summary>
        protected MovieElementNoter(string noter, string movieId)
        {
            if (noter.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(noter));
            }

            if (movieId.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(movieId));
            }

            _noter = noter;
            _movieId = movieId;
        }

        public abstract ElementBaseLiked Note(Guid? elementId, int degree, string pattern, params object[] args);

        /// <summary>
        /// Needs the note on both sides, and each lookup throws if it is missing; afterwards a note
        /// activity is recorded again for the same element.
        /// </summary>
        public void AddDescriptionToNote(Guid elementId, string description)
        {
            var noter = GetNoter();
            var movie = GetMovie();
            var element = GetElement(noter, movie, elementId);
            // Called only so that a missing movie-side copy throws before anything is pushed.
            GetEvaluatedItem(movie, elementId);

            Push(noter, element, movie, a => a.AddDescription(description));

            AddNoteActivity(noter, movie, elementId);
        }

        public void LikeNote(Guid elementId, string liker)
        {
            Like(elementId, liker, true);
        }

        public void DisLikeNote(Guid elementId, string liker)
        {
            Like(elementId, liker, false);
        }

        /// <summary>
        /// The commentator must exist as a user, otherwise nothing is pushed; the comment goes to
        /// both sides and the activity is recorded under the commentator.
        /// </summary>
        public LocalComment AddCommentToNote(Guid elementId, string commentator, string comment)
        {
            var noter = GetNoter();
            var movie = GetMovie();
            var element = GetElement(noter, movie, elementId);
            GetEvaluatedItem(movie, elementId);
            var commentatorUser = GetUser(commentator, noter);

            var localComment = Container.Resolve<ICommentFactory>().CreateComment(commentator, comment);

            Push(noter, element, movie, a => a.AddComment(localComment));

            AddCommentActivity(commentatorUser, localComment.Id, movie, elementId, noter);

            return localComment;
        }

        /// <summary>
        /// commentParentId is the Id of the note that holds the comment. A comment not found on the
        /// movie side returns without any change.
        /// </summary>
        public void RemoveCommentFromNote(Guid commentParentId, Guid commentId)
        {
            var noter = GetNoter();
            var movie = GetMovie();
            var element = GetElement(noter, movie, commentParentId);
            var evaluatedItem = GetEvaluatedItem(movie, commentParentId);

            var comment = evaluatedItem.Comments?.FirstOrDefault(a => a.Id == commentId);
            if (comment == null)
            {
                return;
            }

            Push(noter, element, movie, a => a.RemoveComment(commentId));

            // When the commentator no longer resolves to a user, the comment is still removed and
            // only the activity removal is skipped.
            var commentator = FindUser(comment.Commentator, noter);
            if (commentator == null)
            {
                return;
            }

            RemoveCommentActivity(commentator, commentId);
        }

        public void LikeComment(Guid elementId, Guid commentId, string liker)
        {
            LikeComment(elementId, commentId, liker, true);
        }

        public void DisLikeComment(Guid elementId, Guid commentId, string liker)
        {
            LikeComment(elementId, commentId, liker, false);
        }

        /// <summary>
        /// The parent comment must be a top-level comment on the movie-side copy, and both the new
        /// commentator and the parent's commentator must resolve to users; otherwise an exception
        /// is thrown before any push.
        /// </summary>
        public LocalComment AddCommentToComment(Guid elementId, Guid commentId, string commentator, string comment)
        {
            var noter = GetNoter();
            var movie = GetMovie();
            var element = GetElement(noter, movie, elementId);
            var parentComment = GetComment(GetEvaluatedItem(movie, elementId), commentId);
            var commentatorUser = GetUser(commentator, noter);
            var parentCommentator = GetUser(parentComment.Commentator, noter);

            var localComment = Container.Resolve<ICommentFactory>().CreateComment(commentator, comment);

            Push(noter, element, movie, a => a.AddCommentToComment(commentId, localComment));

            AddReactionActivity(commentatorUser, localComment.Id, movie, commentId, elementId, parentCommentator, noter);

            return localComment;
        }

        /// <summary>
        /// Looks two levels down: the top-level comment commentParentId, then its reply commentId.
        /// If either is missing, the call returns quietly.
        /// </summary>
        public void RemoveCommentFromComment(Guid elementId, Guid commentParentId, Guid commentId)
        {
            var noter = GetNoter();
            var movie = GetMovie();
            var element = GetElement(noter, movie, elementId);
            var evaluatedItem = GetEvaluatedItem(movie, elementId);

            var comment = evaluatedItem.Comments?.FirstOrDefault(a => a.Id == commentParentId)?.Comments?.FirstOrDefault(a => a.Id == commentId);
            if (comment == null)
            {
                return;
            }

            Push(noter, element, movie, a => a.RemoveCommentFromComment(commentParentId, commentId));

            // If the reply's author no longer resolves to a user, the reply is removed but no
            // reaction activity is removed.
            var commentator = FindUser(comment.Commentator, noter);
            if (commentator == null)
            {
                return;
            }

            RemoveReactionActivity(commentator, commentId);
        }

        protected abstract ElementBaseLiked FindElement(UserConversations noter, Cinema movie, Guid elementId);

        protected abstract EvaluatedItem FindEvaluatedItem(Cinema movie, Guid elementId);

        protected abstract IEntityNoteActionor CreateUserPusher(UserConversations noter, ElementBaseLiked element, Cinema movie);

        protected abstract IEntityNoteActionor CreateMoviePusher(UserConversations noter, ElementBaseLiked element, Cinema movie);

        protected abstract void AddNoteActivity(UserConversations noter, Cinema movie, Guid elementId);

        protected abstract void AddLikeActivity(UserConversations liker, Cinema movie, Guid elementId, UserConversations noter);

        protected abstract void RemoveLikeActivity(UserConversations liker, Guid elementId);

        protected abstract void AddCommentActivity(UserConversations commentator, Guid commentId, Cinema movie, Guid elementId, UserConversations noter);

        protected abstract void RemoveCommentActivity(UserConversations commentator, Guid commentId);

        protected abstract void AddReactionActivity(UserConversations commentator, Guid reactionId, Cinema movie, Guid commentParentId, Guid elementId,
            UserConversations parentCommentator, UserConversations noter);

        protected abstract void RemoveReactionActivity(UserConversations commentator, Guid reactionId);

        /// <summary>
        /// Throws UserNotExistException carrying the stored identifier when the provider finds no
        /// user.
        /// </summary>
        protected UserConversations GetNoter()
        {
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(_noter);
            if (user == null)
            {
                throw new UserNotExistException(_noter);
            }

            return user;
        }

        /// <summary>
        /// Throws MovieNotExistException with the stored movie Id when the provider returns null.
        /// </summary>
        protected Cinema GetMovie()
        {
            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(_movieId);
            if (movie == null)
            {
                throw new MovieNotExistException(_movieId);
            }

            return movie;
        }

        /// <summary>
        /// Turns the subclass finder's null into an Exception naming the note, user and movie.
        /// </summary>
        protected ElementBaseLiked GetElement(UserConversations noter, Cinema movie, Guid elementId)
        {
            var element = FindElement(noter, movie, elementId);
            if (element == null)
            {
                throw new Exception($"note {elementId} of user {_noter} for movie {_movieId} does longer exist");
            }

            return element;
        }

        /// <summary>
        /// The user-side pusher always runs before the movie-side one; if the movie-side call
        /// throws, the user-side change has already been applied.
        /// </summary>
        protected void Push(UserConversations noter, ElementBaseLiked element, Cinema movie, Action<IEntityNoteActionor> action)
        {
            action(CreateUserPusher(noter, element, movie));
            action(CreateMoviePusher(noter, element, movie));
        }

        /// <summary>
        /// Like and dislike push the same action with a flag; a like adds an activity, while a
        /// dislike removes the liker's activity for that element.
        /// </summary>
        private void Like(Guid elementId, string liker, bool toLike)
        {
            var noter = GetNoter();
            var movie = GetMovie();
            var element = GetElement(noter, movie, elementId);
            GetEvaluatedItem(movie, elementId);
            // The liker must exist, otherwise UserNotExistException is thrown before the push.
            var likerUser = GetUser(liker, noter);

            Push(noter, element, movie, a => a.Like(liker, toLike));

            if (toLike)
            {
                AddLikeActivity(likerUser, movie, elementId, noter);
            }
            else
            {
                RemoveLikeActivity(likerUser, elementId);
            }
        }

        /// <summary>
        /// Checks that the note, the top-level comment and the liker exist, then pushes; no
        /// activity is added or removed for likes on comments.
        /// </summary>
        private void LikeComment(Guid elementId, Guid commentId, string liker, bool toLike)
        {
            var noter = GetNoter();
            var movie = GetMovie();
            var element = GetElement(noter, movie, elementId);
            GetComment(GetEvaluatedItem(movie, elementId), commentId);
            GetUser(liker, noter);

            Push(noter, element, movie, a => a.LikeComment(commentId, liker, toLike));
        }

        private EvaluatedItem GetEvaluatedItem(Cinema movie, Guid elementId)
        {
            var evaluatedItem = FindEvaluatedItem(movie, elementId);
            if (evaluatedItem == null)
            {
                throw new Exception($"note {elementId} of user {_noter} is not in movie {_movieId}");
            }

            return evaluatedItem;
        }

        /// <summary>
        /// Only top-level comments are searched, so a reply's Id is not found here and throws.
        /// </summary>
        private LocalComment GetComment(EvaluatedItem evaluatedItem, Guid commentId)
        {
            var comment = evaluatedItem.Comments?.FirstOrDefault(a => a.Id == commentId);
            if (comment == null)
            {
                throw new Exception($"comment {commentId} of note {evaluatedItem.Id} for movie {_movieId} not found");
            }

            return comment;
        }

        /// <summary>
        /// Same lookup as FindUser, but a missing user throws UserNotExistException with the
        /// identifier.
        /// </summary>
        private UserConversations GetUser(string identifier, UserConversations noter)
        {
            var user = FindUser(identifier, noter);
            if (user == null)
            {
                throw new UserNotExistException(identifier);
            }

            return user;
        }

        /// <summary>The user of <paramref name="identifier"/>; the noter's instance when it is the noter, so that no change is lost.</summary>
        private UserConversations FindUser(string identifier, UserConversations noter)
        {
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(identifier);
            // Returns null when the provider finds no user; callers then either throw or skip the
            // activity step.
            return user != null && user.Id == noter.Id ? noter : user;
        }
    }
}

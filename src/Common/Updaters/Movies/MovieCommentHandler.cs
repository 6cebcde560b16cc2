/*
 * Adds and removes comments on a movie, and replies to those comments, keeping two copies in step:
 * the comment tree on the movie itself and the one on a user's liked-movie entry. Every service is
 * resolved from the container held by the base class, with the acting user injected through the
 * "user" parameter override. Each operation loads the movie first and throws if it is missing. It
 * then changes comments through the comment builder, saves the movie and the user, and records or
 * removes a matching activity or reaction entry.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Factories;
using Common.Providers.Movies;
using Common.Providers.Users;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.Updaters.Activities;
using Common.Updaters.Comments;
using Common.Updaters.Notes;
using Common.Updaters.Users;
using Unity;

namespace Common.Updaters.Movies
{
    /// <summary>
    /// Captures the container once at construction; GetUserParameter builds the override that
    /// resolved services receive as their "user" constructor argument.
    /// </summary>
    public abstract class ItemCommentHandler
    {
        protected readonly IUnityContainer Container;
        protected ItemCommentHandler()
        {
            Container = UnityContainerCommon.GetContainer();
        } 

        protected ParameterOverride GetUserParameter(object user)
        {
            return new ParameterOverride("user", user);
        }
    }

    public class MovieCommentHandler : ItemCommentHandler , IEntityCommentHandler
    {
        /// <summary>
        /// Throws when the movie or the user is missing. The user's liked entry comes from
        /// IMovieLikedAdderProvider, and the same LocalComment instance is attached to both the
        /// movie and that entry, so both copies share one Id. The user is saved before the movie,
        /// and the activity log receives the comment id, movie id and commentator last.
        /// </summary>
        public LocalComment AddComment(string identifier, string entityId, string comment)
        {
            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(entityId);
            if (movie == null)
                throw new Exception($"movie with {entityId} does longer exist");
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(identifier);
            if (user == null)
                throw new Exception($"user with {identifier} does longer exist");
            var movieLiked =
                Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(user)).GetMovie(movie);
            var localComment = Container.Resolve<ICommentFactory>().CreateComment(identifier, comment);
            var builder = Container.Resolve<IElementCommentBuilder>();
            builder.AddComment(movie,localComment);
            builder.AddComment(movieLiked, localComment);
            Container.Resolve<IUserUpdater>().UpdateUser(user);
            Container.Resolve<IMovieUpdater>().Update(movie);
            // The activity updater is picked by the registration name taken from the Movie member
            // of CommentOnEntityActivityUpdaterType.
            Container.Resolve<ICommentOnEntityActivityUpdater>(CommentOnEntityActivityUpdaterType.Movie.ToString(),
              GetUserParameter(user))
              .Add(localComment.Id,
                  entityId, localComment.Commentator);
            return localComment;
        }

        /// <summary>
        /// Returns silently when the movie has no top-level comment with this id, and throws only
        /// when the movie itself is missing. The commentator is read from the stored comment, so a
        /// commentator who no longer exists still lets the movie copy go; in that case only the
        /// user copy and the activity removal are skipped.
        /// </summary>
        public void Remove(Guid id, string entityId)
        {
            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(entityId);
            if (movie == null)
                throw new Exception($"movie with {entityId} dose longer exist");
            var comment = movie.Comments?.FirstOrDefault(a => a.Id == id);
            if (comment == null)
                return;
            var builder = Container.Resolve<IElementCommentBuilder>();
            var userProvider = Container.Resolve<IUserProvider>();
            var user = userProvider.GetUserByIdentifier(comment.Commentator);
            // The user's entry is matched by link; the null-conditional turns a missing user into
            // a missing entry instead of an exception.
            var movieLiked = user?.Movies.Elements.FirstOrDefault(a => a.GetLink() == movie.GetLink());
            if (movieLiked != null)
            {
                builder.RemoveComment(movieLiked, id);
                Container.Resolve<IUserUpdater>().UpdateUser(user);
            }

            // The movie copy is removed whether or not a user copy was found.
            builder.RemoveComment(movie,id);
            Container.Resolve<IMovieUpdater>().Update(movie);
            if (user == null)
                return;
            Container.Resolve<ICommentOnEntityActivityUpdater>(CommentOnEntityActivityUpdaterType.Movie.ToString(),
             GetUserParameter(user))
             .Remove(comment.Id);
        }

        /// <summary>
        /// Two users take part: the parent comment's author, whose liked entry holds the mirrored
        /// parent, and the commentator writing the reply, under whom the reaction is recorded. The
        /// reply is created before any lookup. The movie is saved before the author's liked entry
        /// is checked, so a throw at that check leaves the reply stored on the movie only.
        /// </summary>
        public LocalComment AddCommentToComment(string entityId, Guid commentParentId,string commentator, string comment)
        {
            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(entityId);
            if (movie == null)
                throw new Exception($"movie with {entityId} does longer exist");

            var builder = Container.Resolve<IElementCommentBuilder>();
            var userProvider = Container.Resolve<IUserProvider>();
            var commentLocal = Container.Resolve<ICommentFactory>().CreateComment(commentator, comment);

            var parentComment = movie.Comments?.FirstOrDefault(a => a.Id == commentParentId);
            if (parentComment == null)
                throw new Exception($"comment with {commentParentId} does longer exist");
            var user = userProvider.GetUserByIdentifier(parentComment.Commentator);
            if (user == null)
                throw new Exception($"user with {parentComment.Commentator} does longer exist");

            var commenter = userProvider.GetUserByIdentifier(commentator);
            if (commenter == null)
                throw new Exception($"user with {commentator} does longer exist");

            builder.AddComment(parentComment, commentLocal);
            Container.Resolve<IMovieUpdater>().Update(movie);

            var movieLiked = Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(user)).GetMovie(movie);
            if (movieLiked == null)
                throw new Exception($"movieLiked with  {movie.Link} does longer exist");

            // When the author's entry has no copy of the parent, the reply is returned without
            // saving the user or recording a reaction.
            var commentMovieLiked = movieLiked.Comments?.FirstOrDefault(a => a.Id == commentParentId);
            if (commentMovieLiked == null)
                return commentLocal;
            builder.AddComment(commentMovieLiked, commentLocal);
            Container.Resolve<IUserUpdater>().UpdateUser(user);
            // The reaction receives the reply id, movie id, parent id and the parent author's id.
            Container.Resolve<IReactionOnCommentMovieUpdater>(GetUserParameter(commenter))
                .Add(commentLocal.Id, movie.Id, parentComment.Id, user.Id,
                    commentLocal.Commentator);
            return commentLocal;
        }

        /// <summary>
        /// Removes a reply from the movie's parent comment and from the parent author's liked-entry
        /// copy. Unlike Remove, a missing parent or reply throws. The movie is saved before the
        /// author is looked up, so a missing author throws after the movie copy is already gone.
        /// </summary>
        public void RemoveCommentFromComment(Guid commentId,Guid commentParentId,string entityId)
        {
            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(entityId);
            if(movie == null)
                throw new Exception($"movie with {entityId} does longer exist");
            var commentParent = movie.Comments?.FirstOrDefault(a => a.Id == commentParentId);
            if(commentParent == null)
                throw new Exception($"comment with {commentParentId} does longer exist");
            // Besides confirming the reply exists, this keeps it to find its commentator, whose
            // reaction record is removed at the end.
            var comment = commentParent.Comments?.FirstOrDefault(a => a.Id == commentId);
            if (comment == null)
                throw new Exception($"comment with {commentParentId} does longer contain comment with {commentId}");

            var builder = Container.Resolve<IElementCommentBuilder>();
            var userProvider = Container.Resolve<IUserProvider>();

            builder.RemoveComment(commentParent, commentId);
            Container.Resolve<IMovieUpdater>().Update(movie);

            var user = userProvider.GetUserByIdentifier(commentParent.Commentator);
            if (user == null)
                throw new Exception($"user with {commentParent.Commentator} does longer exist");
            var movieLiked = Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(user)).GetMovie(movie);

            // Without a parent copy in the author's entry, the method stops after the movie change
            // and leaves the user and reaction records as they were.
            var commentLike = movieLiked.Comments?.FirstOrDefault(a => a.Id == commentParentId);
            if (commentLike == null)
                return;
            builder.RemoveComment(commentLike, commentId);
            Container.Resolve<IUserUpdater>().UpdateUser(user);
            var commenter = userProvider.GetUserByIdentifier(comment.Commentator);
            if (commenter == null)
                return;
            Container.Resolve<IReactionOnCommentMovieUpdater>(GetUserParameter(commenter)).Remove(commentId);
        }
    }
}

/*
 * Adds and removes comments on a movie critic and keeps two copies in step: one on the critic
 * stored with the movie, and one on the matching critic under the commenter's own movie entry.
 * Both methods look up entities through the container and throw when the movie or critic is
 * missing. They then change the in-memory objects, save them through the updaters, and last record
 * or drop an activity resolved with the commenting user as the "user" parameter.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Factories;
using Common.Providers.Movies;
using Common.Providers.Users;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Updaters.Activities.Critics;
using Common.Updaters.Movies;
using Common.Updaters.Notes;
using Common.Updaters.Users;
using Unity;

namespace Common.Core.Users.Critics.Comments
{
    public class MovieCriticCommentHandler : CriticCommentHandler, IFilmCriticCommentHandler
    {
        /// <summary>
        /// Throws when the movie, owner, commenter or critic cannot be found. The owner is only
        /// checked for existence; its identifier string is what the activity receives.
        /// </summary>
        public LocalComment AddComment(string ownerCritic, string filmId, Guid criticId,  string commentatorId, string comment)
        {
            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(filmId);
            if (movie == null) throw new Exception($"movie with {filmId} does longer exist");

            var owner = Container.Resolve<IUserProvider>().GetUserByIdentifier(ownerCritic);
            if (owner == null) throw new Exception($"user with {ownerCritic} does longer exist");
            var commenter = Container.Resolve<IUserProvider>().GetUserByIdentifier(commentatorId);
            if (commenter == null) throw new Exception($"user with {commentatorId} does longer exist");

            var critic = movie.Critics?.FirstOrDefault(a => a.Id == criticId);
            if (critic == null)
                throw new Exception($"critic {criticId} for movie {movie.Id} does longer exist");

            // This is resolved with the commenter as the "user" override, so the element and
            // critic copy are obtained for the commenter, whose record UpdateUser then saves.
            var element = Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(commenter)).GetMovie(movie);
            var like = Container.Resolve<ICriticAdderProvider>().GetCritic(element, criticId);

            // The one comment instance is added to both copies so they share an Id, which Remove
            // uses to delete it from each.
            var addComment = Container.Resolve<ICommentFactory>().CreateComment(commentatorId, comment);
            Container.Resolve<IElementCommentBuilder>().AddComment(like, addComment);
            Container.Resolve<IUserUpdater>().UpdateUser(commenter);

            Container.Resolve<IElementCommentBuilder>().AddComment(critic, addComment);
            Container.Resolve<IMovieUpdater>().Update(movie);

            UnityContainerCommon.GetContainer()
                .Resolve<ICommentOnCriticMovieActivityUpdater>(GetUserParameter(commenter))
                .Add(criticId,
                     filmId,
                     ownerCritic,
                     addComment.Id,
                     addComment.Commentator,
                     CommentOnCriticFilmType.Movie);
            return addComment;
        }

        /// <summary>
        /// Returns with no change when the critic has no comment with this id, but throws when the
        /// movie or critic is missing.
        /// </summary>
        public void Remove(Guid id, string filmId, Guid criticId)
        {
            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(filmId);
            if (movie == null)
                throw new Exception($"movie with {filmId} dose longer exist");


            var critic = movie.Critics?.FirstOrDefault(a => a.Id == criticId);
            if (critic == null)
                throw new Exception($"critic {criticId} for movie {movie.Id} does longer exist");

            var comment = critic.Comments?.FirstOrDefault(a => a.Id == id);
            if (comment == null)
            {
                return;
            }
            Container.Resolve<IElementCommentBuilder>().RemoveComment(critic, id);
            Container.Resolve<IMovieUpdater>().Update(movie);

            // The commentator's copy is found by comparing movie links. When the user or that
            // critic copy is absent, only the movie's copy is removed.
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(comment.Commentator);
            var movieLiked = user?.Movies.Elements.FirstOrDefault(a => a.GetLink() == movie.GetLink());
            var itemCritic = movieLiked?.Critics?.FirstOrDefault(a => a.Id == criticId);
            if (itemCritic != null)
            {
                Container.Resolve<IElementCommentBuilder>().RemoveComment(itemCritic, id);
                Container.Resolve<IUserUpdater>().UpdateUser(user);
            }

            // Without a user there is nothing to resolve the activity updater against, so the
            // activity entry is left in place.
            if (user == null) return;

            UnityContainerCommon.GetContainer()
                .Resolve<ICommentOnCriticMovieActivityUpdater>(GetUserParameter(user))
                .Remove(id);
        }
    }
}

/*
 * Notes an actor's role in a movie for one user: it finds the actor in the movie by link, makes
 * sure the user has a liked entry for the movie, builds the role note, and pushes it to both the
 * user's liked-movie record and the movie's evaluation. Likes, comments and reactions on that note
 * are run by MovieElementNoter, which calls the overrides here to find the role note, create the
 * actor-games pushers and record activities through role-specific updaters. Each collaborator is
 * resolved from Container, with the acting user passed as a parameter where needed.
 */
using System;
using Common.Factories;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Updaters.Activities;
using Common.Updaters.Notes;
using Evrifen.Service.Utilities;
using NLog;
using Unity;

namespace Common.Notes
{
    public class MovieActorNoter : MovieElementNoter
    {
        /// <summary>
        /// Passed to the role builder as its logger parameter.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public MovieActorNoter(string noter, string movieId)
            : base(noter, movieId)
        {
        }

        /// <summary>
        /// args[0] must be the actor's link as a string; a missing, null, empty or non-string first
        /// argument throws ArgumentException before any data is loaded.
        /// </summary>
        public override ElementBaseLiked Note(Guid? elementId, int degree, string pattern, params object[] args)
        {
            var actorLink = args != null && args.Length > 0 ? args[0] as string : null;
            if (actorLink.IsNullOrEmpty())
            {
                throw new ArgumentException("the link of the actor is expected", nameof(args));
            }

            var noter = GetNoter();
            var movie = GetMovie();

            // The actor must still be in the movie's cast, otherwise a plain Exception is thrown
            // before anything is changed.
            var actor = new MoviePersonFinder(movie).FindActor(actorLink);
            if (actor == null)
            {
                throw new Exception($"actor {actorLink} for movie {movie.Id} does longer exist");
            }

            // Ensures the user has a liked entry for this movie; its roles supply the Id when no
            // elementId is given.
            var movieLiked = Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(noter)).GetMovie(movie);

            if (elementId.HasValue)
            {
                // Only checks that the user already has this note; GetElement throws if not, and
                // the result is not used.
                GetElement(noter, movie, elementId.Value);
            }

            // A given elementId wins; otherwise the Id of the user's existing role for the same
            // actor link is reused, and if there is none, null is passed on to the builder.
            var roleId = elementId ?? movieLiked.GetRoles().Find(a => a.Person?.Link == actorLink)?.Id;
            var roleLiked = Container.Resolve<IRoleLikedBuilder>(new ParameterOverride("logger", Logger))
                .Build(noter, roleId, movie, degree, pattern, actorLink);

            // Degree and pattern are set again after Build, so the pushed note always carries the
            // values given to this call.
            roleLiked.Degree = degree;
            roleLiked.Pattern = pattern;

            // The actor comes from the movie loaded in this call, so a missing evaluation holder
            // is created with type ActorGames before the movie pusher runs.
            if (actor.EvaluateElement == null)
            {
                actor.EvaluateElement = new EvaluatedElement { Type = EvaluateElementType.ActorGames };
            }

            // The user's record is written first and the movie second, the same order Push uses in
            // the base class.
            new MovieLikedEvaluatorActorGamesRepositoryPusher(noter, roleLiked, movie.GetLink()).Push();
            new MovieEvaluatorActorGamesRepositoryPusher(noter, roleLiked, movie).Push();

            // roleLiked.Id.Value throws InvalidOperationException if the builder leaves Id null.
            AddNoteActivity(noter, movie, roleLiked.Id.Value);

            return roleLiked;
        }

        protected override ElementBaseLiked FindElement(UserConversations noter, Cinema movie, Guid elementId)
        {
            // The user's role note is found by movie link and note Id through the UserRoleLiked
            // finder.
            return Container.Resolve<IItemLikedFinder>(ItemLikedFinderType.UserRoleLiked.ToString(), GetUserParameter(noter))
                .Find(movie.GetLink(), elementId);
        }

        protected override EvaluatedItem FindEvaluatedItem(Cinema movie, Guid elementId)
        {
            // The movie-side copy of the note is searched among the movie's roles.
            return Container.Resolve<IEvaluateItemFinder>(new ParameterOverride("movie", movie)).FindRole(elementId);
        }

        protected override IEntityNoteActionor CreateUserPusher(UserConversations noter, ElementBaseLiked element, Cinema movie)
        {
            return new MovieLikedEvaluatorActorGamesRepositoryPusher(noter, element, movie.GetLink());
        }

        protected override IEntityNoteActionor CreateMoviePusher(UserConversations noter, ElementBaseLiked element, Cinema movie)
        {
            return new MovieEvaluatorActorGamesRepositoryPusher(noter, element, movie);
        }

        protected override void AddNoteActivity(UserConversations noter, Cinema movie, Guid elementId)
        {
            Container.Resolve<INoteOnMovieRoleUpdater>(GetUserParameter(noter))
                .Add(movie.Id, elementId, noter.Id);
        }

        protected override void AddLikeActivity(UserConversations liker, Cinema movie, Guid elementId, UserConversations noter)
        {
            Container.Resolve<ILikeOnMovieRoleNoteActivityUpdater>(GetUserParameter(liker))
                .Add(movie.Id, elementId, liker.Id, noter.Id);
        }

        protected override void RemoveLikeActivity(UserConversations liker, Guid elementId)
        {
            // ElementNoterType.Actor tells the shared updater which kind of note the like belonged
            // to.
            Container.Resolve<ILikeOnMovieRoleNoteActivityUpdater>(GetUserParameter(liker))
                .Remove(elementId, liker.Id, ElementNoterType.Actor);
        }

        protected override void AddCommentActivity(UserConversations commentator, Guid commentId, Cinema movie, Guid elementId, UserConversations noter)
        {
            Container.Resolve<ICommentOnMovieRoleNoteUpdater>(GetUserParameter(commentator))
                .Add(commentId, movie.Id, elementId, commentator.Id, noter.Id);
        }

        protected override void RemoveCommentActivity(UserConversations commentator, Guid commentId)
        {
            Container.Resolve<ICommentOnMovieRoleNoteUpdater>(GetUserParameter(commentator)).Remove(commentId);
        }

        protected override void AddReactionActivity(UserConversations commentator, Guid reactionId, Cinema movie, Guid commentParentId, Guid elementId,
            UserConversations parentCommentator, UserConversations noter)
        {
            // The noter's Id comes before the parent commentator's Id in this updater's argument
            // list.
            Container.Resolve<IReactionOnCommentRoleNoteUpdater>(GetUserParameter(commentator))
                .Add(reactionId, movie.Id, commentParentId, elementId, commentator.Id, noter.Id, parentCommentator.Id);
        }

        protected override void RemoveReactionActivity(UserConversations commentator, Guid reactionId)
        {
            Container.Resolve<IReactionOnCommentRoleNoteUpdater>(GetUserParameter(commentator)).Remove(reactionId);
        }
    }
}

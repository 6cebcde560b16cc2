/*
 * Notes one category of a movie for a user, such as a critic item of a given EvaluateElementType.
 * A new note reuses the user's existing critic of the same type, or creates one, then pushes it to
 * the user's liked-movie record and to the movie's evaluation. MovieElementNoter runs likes,
 * comments and reactions on the note, and the overrides here supply the category finders, item
 * pushers and category-specific activity updaters, each resolved from Container.
 */
using System;
using System.Linq;
using Common.Factories;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Updaters.Activities;
using Common.Updaters.Notes;
using Unity;

namespace Common.Notes
{
    public class MovieCategoryNoter : MovieElementNoter
    {
        public MovieCategoryNoter(string noter, string movieId)
            : base(noter, movieId)
        {
        }

        /// <summary>
        /// With elementId, that note must already exist for the user; without it, args[0] must be
        /// an EvaluateElementType.
        /// </summary>
        public override ElementBaseLiked Note(Guid? elementId, int degree, string pattern, params object[] args)
        {
            var noter = GetNoter();
            var movie = GetMovie();

            // Creates the user's liked-movie entry if missing, so LocalCritics below can be read
            // from it.
            var movieLiked = Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(noter)).GetMovie(movie);

            FilmItemLiked element;
            if (elementId.HasValue)
            {
                // The cast throws InvalidCastException if the finder returns a note that is not a
                // FilmItemLiked.
                element = (FilmItemLiked)GetElement(noter, movie, elementId.Value);
            }
            else
            {
                var type = GetCategory(args);
                // Reusing the critic of the same type keeps at most one critic per category from
                // this path; a new one is built with the given degree, pattern and type.
                element = movieLiked.LocalCritics?.Elements?.FirstOrDefault(a => a.Type == type)
                    ?? Container.Resolve<IFilmItemLikedFactory>().Create(degree, pattern, type);
            }

            // Set again so that a reused critic takes the new degree and pattern.
            element.Degree = degree;
            element.Pattern = pattern;

            new MovieLikedEvaluatorItemRepositoryPusher(noter, element, movie.GetLink()).Push();
            // The user's record is pushed first, then the movie's evaluation.
            new MovieEvaluatorItemRepositoryPusher(noter, element, movie).Push();

            // Id.Value throws if the element has no Id.
            AddNoteActivity(noter, movie, element.Id.Value);

            return element;
        }

        protected override ElementBaseLiked FindElement(UserConversations noter, Cinema movie, Guid elementId)
        {
            // The UserMovieItem finder searches the user's items for this movie link.
            return Container.Resolve<IItemLikedFinder>(ItemLikedFinderType.UserMovieItem.ToString(), GetUserParameter(noter))
                .Find(movie.GetLink(), elementId);
        }

        protected override EvaluatedItem FindEvaluatedItem(Cinema movie, Guid elementId)
        {
            // The movie-side copy is searched among the movie's categories.
            return Container.Resolve<IEvaluateItemFinder>(new ParameterOverride("movie", movie)).FindCategory(elementId);
        }

        protected override IEntityNoteActionor CreateUserPusher(UserConversations noter, ElementBaseLiked element, Cinema movie)
        {
            return new MovieLikedEvaluatorItemRepositoryPusher(noter, element, movie.GetLink());
        }

        protected override IEntityNoteActionor CreateMoviePusher(UserConversations noter, ElementBaseLiked element, Cinema movie)
        {
            return new MovieEvaluatorItemRepositoryPusher(noter, element, movie);
        }

        protected override void AddNoteActivity(UserConversations noter, Cinema movie, Guid elementId)
        {
            Container.Resolve<INoteOnMovieCategoryActivityUpdater>(GetUserParameter(noter))
                .Add(movie.Id, elementId, noter.Id);
        }

        protected override void AddLikeActivity(UserConversations liker, Cinema movie, Guid elementId, UserConversations noter)
        {
            Container.Resolve<ILikeOnCategoryNoteActivityUpdater>(GetUserParameter(liker))
                .Add(movie.Id, elementId, liker.Id, noter.Id);
        }

        protected override void RemoveLikeActivity(UserConversations liker, Guid elementId)
        {
            Container.Resolve<ILikeOnCategoryNoteActivityUpdater>(GetUserParameter(liker))
                .Remove(elementId, liker.Id, ElementNoterType.Category);
        }

        protected override void AddCommentActivity(UserConversations commentator, Guid commentId, Cinema movie, Guid elementId, UserConversations noter)
        {
            Container.Resolve<ICommentOnCategoryNoteUpdater>(GetUserParameter(commentator))
                .Add(commentId, movie.Id, elementId, commentator.Id, noter.Id);
        }

        protected override void RemoveCommentActivity(UserConversations commentator, Guid commentId)
        {
            Container.Resolve<ICommentOnCategoryNoteUpdater>(GetUserParameter(commentator)).Remove(commentId);
        }

        protected override void AddReactionActivity(UserConversations commentator, Guid reactionId, Cinema movie, Guid commentParentId, Guid elementId,
            UserConversations parentCommentator, UserConversations noter)
        {
            Container.Resolve<IReactionOnCommentCategoryUpdater>(GetUserParameter(commentator))
                .Add(reactionId, movie.Id, commentParentId, elementId, commentator.Id, parentCommentator.Id, noter.Id);
        }

        protected override void RemoveReactionActivity(UserConversations commentator, Guid reactionId)
        {
            Container.Resolve<IReactionOnCommentCategoryUpdater>(GetUserParameter(commentator)).Remove(reactionId);
        }

        /// <summary>
        /// Only the first argument counts, and it must be a boxed EvaluateElementType; null args,
        /// empty args or any other type throw ArgumentException.
        /// </summary>
        private static EvaluateElementType GetCategory(object[] args)
        {
            var arg = args?.FirstOrDefault();
            if (arg is EvaluateElementType category)
            {
                return category;
            }

            throw new ArgumentException("the category of the note is expected", nameof(args));
        }
    }
}

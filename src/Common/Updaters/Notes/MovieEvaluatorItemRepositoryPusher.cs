/*
 * Writes a user's rating of one aspect of a film, a FilmItemLiked keyed by Type and Id, into the
 * movie's local critics. The constructor looks up any stored item by type and then by id, and
 * binds a comment provider to it when found. Push finds or creates the element for the type. It
 * then adds a new item from EvaluateItemFactory or overwrites the matching item, and calls Commit.
 */
using System;
using System.Linq;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Updaters.Notes
{
    public class MovieEvaluatorItemRepositoryPusher : MovieEvaluatorRepositoryPusher
    {
        private readonly FilmItemLiked _filmItemLiked;

        public MovieEvaluatorItemRepositoryPusher(UserConversations user, ElementBaseLiked element, Cinema cinema)
            : base(user, element, cinema)
        {
            // A typed view of ElementLiked, used by every lookup below.
            _filmItemLiked = ElementLiked as FilmItemLiked;

            // GetItemToEvaluate is sealed, so this constructor call always runs this class's
            // version.
            ElementToEvaluate = GetItemToEvaluate();
            if (ElementToEvaluate == null)
                return;

            LocalCommentProvider = Container
                .Resolve<ILocalCommentProvider>(new Unity.Resolution.ParameterOverride("commentables", ElementToEvaluate));
        }

        public override void Push()
        {
            // Requires Movie.LocalCritics and its EvaluateElements list to be non-null.
            // SingleOrDefault throws if two elements share the type.
            var repositoryEvaluateElement = Movie.LocalCritics.EvaluateElements
                .SingleOrDefault(a => a.Type == _filmItemLiked.Type);
            if (repositoryEvaluateElement == null)
            {
                // A missing element for the type is created and attached before the item is added
                // to it.
                repositoryEvaluateElement = new EvaluatedElement()
                {
                    Type = _filmItemLiked.Type
                };
                Movie.LocalCritics.EvaluateElements.Add(repositoryEvaluateElement);
            }

            // All is true on an empty list, so an empty element also takes the add branch. The new
            // item is built from the liked Id, degree and comment plus the current user's Id.
            if (!repositoryEvaluateElement.Items.Any() || repositoryEvaluateElement.Items.All(a => a.Id != _filmItemLiked.Id.Value))
                repositoryEvaluateElement.Items.Add(EvaluateItemFactory
                    .Create(_filmItemLiked.Id.Value, _filmItemLiked.Degree, User.Id, _filmItemLiked.Comment));
            else
            {
                // An item with this Id exists, so it is overwritten in place rather than
                // duplicated.
                var alreadyExistsItem = repositoryEvaluateElement.Items
                    .SingleOrDefault(a => a.Id == _filmItemLiked.Id.Value);
                if (alreadyExistsItem != null)
                {
                    alreadyExistsItem.Note = _filmItemLiked.Degree;
                    alreadyExistsItem.Comment = _filmItemLiked.Comment;
                    // Noter is replaced too, so the last user to push becomes the item's noter.
                    alreadyExistsItem.Noter = User.Id;
                }
            }

            Commit();
        }

        protected sealed override EvaluatedItem GetItemToEvaluate()
        {
            var repositoryEvaluateElement = Movie.LocalCritics.EvaluateElements
                .SingleOrDefault(a => a.Type == _filmItemLiked.Type);
            // Returns null when the type has no element, or when the element holds no item with
            // the liked Id.
            return repositoryEvaluateElement == null
                ? null
                : repositoryEvaluateElement.Items.SingleOrDefault(a => a.Id == _filmItemLiked.Id);
        }
    }
}

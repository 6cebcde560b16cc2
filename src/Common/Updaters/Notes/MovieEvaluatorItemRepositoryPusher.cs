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
        private readonly FilmItemLiked _localModel;

        public MovieEvaluatorItemRepositoryPusher(UserConversations user, ElementBaseLiked element, Cinema cinema)
            : base(user, element, cinema)
        {
            _localModel = ElementLiked as FilmItemLiked;

            ElementToEvaluate = GetItemToEvaluate();
            if (ElementToEvaluate == null)
                return;

            LocalCommentProvider = Container
                .Resolve<ILocalCommentProvider>(new Unity.Resolution.ParameterOverride("commentables", (ICommentables)ElementToEvaluate));
        }

        public override void Push()
        {
            var repositoryEvaluateElement = Movie.LocalCritics.EvaluateElements
                .SingleOrDefault(a => a.Type == _localModel.Type);
            if (repositoryEvaluateElement == null)
            {
                repositoryEvaluateElement = new EvaluatedElement()
                {
                    Type = _localModel.Type
                };
                Movie.LocalCritics.EvaluateElements.Add(repositoryEvaluateElement);
            }

            if (!repositoryEvaluateElement.Items.Any() || repositoryEvaluateElement.Items.All(a => a.Id != _localModel.Id.Value))
                repositoryEvaluateElement.Items.Add(EvaluateItemFactory
                    .Create(_localModel.Id.Value, _localModel.Degree, User.Id, _localModel.Comment));
            else
            {
                var alreadyExistsItem = repositoryEvaluateElement.Items
                    .SingleOrDefault(a => a.Id == _localModel.Id.Value);
                if (alreadyExistsItem != null)
                {
                    alreadyExistsItem.Note = _localModel.Degree;
                    alreadyExistsItem.Comment = _localModel.Comment;
                    alreadyExistsItem.Noter = User.Id;
                }
            }

            Commit();
        }

        protected sealed override EvaluatedItem GetItemToEvaluate()
        {
            var repositoryEvaluateElement = Movie.LocalCritics.EvaluateElements
                .SingleOrDefault(a => a.Type == _localModel.Type);
            return repositoryEvaluateElement == null
                ? null
                : repositoryEvaluateElement.Items.SingleOrDefault(a => a.Id == _localModel.Id);
        }
    }
}

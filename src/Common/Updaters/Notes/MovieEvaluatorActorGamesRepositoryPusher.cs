/*
 * Writes a user's rating of an actor's performance into the stored cinema data. The constructor
 * checks that the liked element is a RoleLiked and finds any stored item for it. When that item
 * exists, it resolves a comment provider bound to the item. Push finds the actor by person link
 * and makes sure the actor's evaluation list exists. It then updates the matching item's note or
 * adds a new item from the role factory, and calls Commit. Movie, User, Container and Commit are
 * inherited from MovieEvaluatorRepositoryPusher.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;
using Unity;

namespace Common.Updaters.Notes
{

    public class MovieEvaluatorActorGamesRepositoryPusher : MovieEvaluatorRepositoryPusher
    {
        /// <summary>
        /// A typed view of ElementLiked that is never null once construction succeeds.
        /// </summary>
        private readonly RoleLiked _roleLiked;

        public MovieEvaluatorActorGamesRepositoryPusher(UserConversations user, ElementBaseLiked element, Cinema cinema)
            : base(user, element, cinema)
        {
            _roleLiked = ElementLiked as RoleLiked;
            if (_roleLiked == null)
                throw new Exception("impossible to cast ElementToAdd to RoleLiked");
            // GetItemToEvaluate is sealed, so this call from the constructor always runs this
            // class's version.
            ElementToEvaluate = GetItemToEvaluate();

            // When no stored item exists yet, LocalCommentProvider is left unset.
            if (ElementToEvaluate == null) return;
            // The override passes the found item as the constructor argument named commentables.
            LocalCommentProvider = Container
                .Resolve<ILocalCommentProvider>(new ParameterOverride("commentables", ElementToEvaluate));
        }

        public override void Push()
        {
            var actor = GetActor();

            if (actor.EvaluateElement == null)
                actor.EvaluateElement = new EvaluatedElement();
            if (actor.EvaluateElement.Items == null)
                actor.EvaluateElement.Items = new System.Collections.Generic.List<EvaluatedItem>();

            // Items are matched by the liked role's Id. Id.Value throws when Id is null, and
            // SingleOrDefault throws if two items share the Id.
            var roleNote = actor.EvaluateElement.Items
                    .SingleOrDefault(a => a.Id == _roleLiked.Id.Value);
            if (roleNote == null)
            {
                actor.EvaluateElement.Items.Add(Container.Resolve<IEvaluatedRoleFactory>().
                    Create(_roleLiked.Id.Value, _roleLiked.Degree, User.Id, actor.Id, _roleLiked.Comment));
            }
            else
            {
                // Only the note changes; the stored comment and noter are kept.
                roleNote.Note = _roleLiked.Degree;
            }

            Commit();
        }

        protected sealed override EvaluatedItem GetItemToEvaluate()
        {
            return GetActor().EvaluateElement?.Items?
                .SingleOrDefault(a => a.Id == _roleLiked.Id);
        }

        private Actor GetActor()
        {
            // Actors are identified by person link, not by Id, and the call throws when the movie
            // has no actor with that link.
            var actor = Movie.Actors.SingleOrDefault(a => a.GetLink() == _roleLiked.Person.GetLink());
            if (actor == null)
                throw new Exception(string.Format("this role '{0}' doesn't exist in data base. internal problem", _roleLiked.Person.GetLink()));

            return actor;
        }
    }
}

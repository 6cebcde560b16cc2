/*
 * Records one person's numeric note on an actor's performance. It makes sure the actor has an
 * evaluation element with an item list and marks that element as ActorGames. It then reuses that
 * noter's existing item, or has a factory from the shared Unity container create one, and appends
 * it only when no item from that noter is present.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.SharedObject;
using Common.SharedObject.PersonBases;
using Unity;

namespace Common.Updaters.Notes
{
    public class FilmActorEvaluatedItemAdder : IFilmActorEvaluatedItemAdder
    {
        /// <summary>
        /// Fetched once at construction from the shared container holder, and used only to resolve
        /// the role factory.
        /// </summary>
        private readonly IUnityContainer _container;

        public FilmActorEvaluatedItemAdder()
        {
            _container = UnityContainerCommon.GetContainer();
        }

        public void Build(Guid noteItemId, Actor actor, double degree, string noter)
        {
            if (actor == null)
                throw new ArgumentNullException("actor");

            if (actor.EvaluateElement == null)
                actor.EvaluateElement = new EvaluatedElement();

            if (actor.EvaluateElement.Items == null)
                actor.EvaluateElement.Items = new System.Collections.Generic.List<EvaluatedItem>();

            actor.EvaluateElement.Type = EvaluateElementType.ActorGames;
            // Items are matched by noter, so a second call by the same noter changes the existing
            // item instead of adding another.
            var roleNote = actor.EvaluateElement?.Items?
                    .FirstOrDefault(a => a.Noter == noter) ?? _container.Resolve<IEvaluatedRoleFactory>().Create(noteItemId, degree, noter, actor.Id);
            // Set on both found and new items, so the latest degree always wins.
            roleNote.Note = degree;

            if (actor.EvaluateElement.Items == null)
                actor.EvaluateElement.Items = new System.Collections.Generic.List<EvaluatedItem>();
            // Keeps at most one item per noter; a reused item is already in the list, so it is not
            // added again.
            if (actor.EvaluateElement.Items.All(a => a.Noter != roleNote.Noter))
                actor.EvaluateElement.Items.Add(roleNote);
        }
    }
}

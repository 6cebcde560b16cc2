/*
 * Contract recording an actor evaluation under a note item Guid, with a numeric degree and the
 * noter's identifier.
 */
using System;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.PersonBases;

namespace Common.Updaters.Notes
{
    public interface IFilmActorEvaluatedItemAdder
    {
        void Build(Guid noteItemId, Actor actor,double degree, string noter);
    }
}

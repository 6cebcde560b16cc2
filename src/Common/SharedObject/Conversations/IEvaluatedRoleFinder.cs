/*
 * Finds an evaluated role among a list of actors, or an evaluated film item in an EvaluatePack, by
 * note id.
 */
using Common.SharedObject.PersonBases;
using System;
using System.Collections.Generic;

namespace Common.SharedObject.Conversations
{
    public interface IEvaluatedRoleFinder
    {
        RolEvaluatedItemResponse Find(List<Actor> actors, Guid noteId);

        EvaluatedItemFilm Find(EvaluatePack evaluate, Guid noteId);
    }
}

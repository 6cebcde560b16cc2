/*
 * Combines the criticable and evaluatable film contracts and adds a read-only list of actors.
 */
using Common.SharedObject.Critics;
using Common.SharedObject.PersonBases;
using Common.Updaters.Notes;
using System.Collections.Generic;

namespace Common.SharedObject.ESeries
{
    public interface IFilmFullCriticable : IFilmCriticable, IFilmEvaluatable
    {
        List<Actor> Actors { get; }
    }
}

/*
 * Looks up an evaluation item by note id, either across actors' evaluations or across an evaluate
 * pack's elements, and wraps the hit in a response that also records the actor or the element
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Conversations
{
    public class EvaluatedRoleFinder : IEvaluatedRoleFinder
    {
        public RolEvaluatedItemResponse Find(List<Actor> actors, Guid noteId)
        {
            RolEvaluatedItemResponse response = null;
            // The loop does not stop at a hit, so if several actors hold the id the last one wins;
            // no match returns null.
            foreach (var actor in actors)
            {
                var evaluate = actor.EvaluateElement?.Items.FirstOrDefault(a => a.Id == noteId);
                if (evaluate != null)
                {
                    response = new RolEvaluatedItemResponse(evaluate) { Person = actor };
                }
            }
            return response;
        }

        public EvaluatedItemFilm Find(EvaluatePack evaluate, Guid noteId)
        {
            EvaluatedItemFilm response = null;
            // Same rule as above: the last matching element wins and its Type is copied onto the
            // result; no match returns null.
            foreach (var evaluatedElement in evaluate.EvaluateElements)
            {
                var evaluatedItem = evaluatedElement.Items?.FirstOrDefault(a => a.Id == noteId);
                if (evaluatedItem != null)
                {
                    response = new EvaluatedItemFilm(evaluatedItem) { Type = evaluatedElement.Type };
                }
            }

            return response;
        }
    }
}

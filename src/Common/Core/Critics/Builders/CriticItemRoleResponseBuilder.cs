/*
 * Builds one Role critic response for each actor whose evaluation holds a note by the given user,
 * pairing that note with a copy of the actor's base data.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Core.Critics.Models;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;

namespace Common.Core.Critics.Builders
{
    public class CriticItemRoleResponseBuilder : ICriticItemRoleResponseBuilder
    {
        public List<CriticItemResponse> Build(List<Actor> actors, string userId)
        {
            var results = new List<CriticItemResponse>();
            // A null actor list yields an empty list, so it can be passed to AddRange directly.
            if (actors == null) return results;
            foreach (var actor in actors)
            {
                // Actors without an evaluation element or items are skipped. Only the user's first
                // note per actor is used.
                var roleNote = actor.EvaluateElement?.Items?.FirstOrDefault(a => a.Noter == userId);
                if (roleNote != null)
                {
                    results.Add(new CriticItemResponse()
                    {
                        Critic = new RolEvaluatedItemResponse(roleNote)
                        {
                            Person = new ActorBase(actor)
                        },
                        Type = CriticItemType.Role
                    });
                }
            }

            return results;
        }
    }
}

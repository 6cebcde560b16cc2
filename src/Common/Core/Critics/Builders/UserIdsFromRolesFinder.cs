/*
 * Lists each distinct noter of actor role notes once. Each noter is flagged by whether their first
 * note found has a non-empty comment, and actors lacking an evaluation element or items are
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using Common.SharedObject.PersonBases;
using Evrifen.Service.Utilities;

namespace Common.Core.Critics.Builders
{
    public class UserIdsFromRolesFinder : IUserIdsFromRolesFinder
    {
        public List<Tuple<string, bool>> GetIds(List<Actor> actors)
        {
            var result = new List<Tuple<string, bool>>();
            if (actors == null) return result;
            foreach (var actor in actors)
            {
                if (actor.EvaluateElement?.Items != null)
                {
                    foreach (var critic in actor.EvaluateElement?.Items)
                    {
                        // The duplicate check spans all actors, so a user who rated several roles
                        // appears once, flagged from the first role encountered.
                        if (result.All(a => a.Item1 != critic.Noter))
                        {
                            result.Add(new Tuple<string, bool>(critic.Noter, !(critic.Comment.IsNullOrEmpty())));
                        }
                    }
                }
            }

            return result;
        }
    }
}

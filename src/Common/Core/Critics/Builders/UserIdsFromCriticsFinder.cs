/*
 * Lists each distinct noter of a film's general critics once. Each noter is flagged by whether
 * their first critic carries a real comment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using Evrifen.Service.Utilities;

namespace Common.Core.Critics.Builders
{
    public class UserIdsFromCriticsFinder : IUserIdsFromCriticsFinder
    {
        public List<Tuple<string,bool>> GetIds(List<EvaluatedItem> items)
        {
            var result = new List<Tuple<string, bool>>();
            if (items == null) return result;
            foreach (var critic in items)
            {
                if (result.All(a => a.Item1 != critic.Noter))
                {
                    // Comment text equal to the literal string "null" counts as no comment. Later
                    // critics by the same noter never change the flag.
                    result.Add(new Tuple<string, bool>(critic.Noter, !(critic.Comment.IsNullOrEmpty()) && critic.Comment != "null"));
                }
            }

            return result;
        }
    }
}

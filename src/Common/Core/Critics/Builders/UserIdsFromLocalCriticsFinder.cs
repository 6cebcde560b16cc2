/*
 * Lists each distinct noter of the category notes across all evaluated elements once. Each noter
 * is flagged by whether their first note found has a non-empty comment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using Evrifen.Service.Utilities;

namespace Common.Core.Critics.Builders
{
    public class UserIdsFromLocalCriticsFinder : IUserIdsFromLocalCriticsFinder
    {
        public List<Tuple<string, bool>> GetIds(List<EvaluatedElement> items)
        {
            var result = new List<Tuple<string, bool>>();
            if (items == null) return result;
            foreach (var evaluated in items)
            {
                // Elements with a null Items list are skipped.
                if (evaluated.Items != null)
                {
                    foreach (var critic in evaluated.Items)
                    {
                        if (result.All(a => a.Item1 != critic.Noter))
                        {
                            // Unlike the general-critic finder, the text "null" counts as a
                            // comment here. Duplicates are detected across all elements, not per
                            // element.
                            result.Add(new Tuple<string, bool>(critic.Noter, !(critic.Comment.IsNullOrEmpty())));
                        }
                    }
                }
            }

            return result;
        }
    }
}

/*
 * Wraps the first general note written by the given user as a General critic response, or returns
 * null when the user has none.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Core.Critics.Models;
using Common.SharedObject;

namespace Common.Core.Critics.Builders
{
    public class CriticItemGeneralResponseBuilder : ICriticItemGeneralResponseBuilder
    {
        public CriticItemResponse Build(List<EvaluatedItem> items, string userId)
        {
            // Items must not be null here. Any later notes by the same user are ignored.
            var general = items.FirstOrDefault(a => a.Noter == userId);
            if (general != null)
            {
                return new CriticItemResponse()
                {
                    Critic = general,
                    Type = CriticItemType.General
                };
            }

            return null;
        }
    }
}

/*
 * Summarizes the critics whose note falls in the half-open range (min, max], giving a note, a
 * count of written comments and a count of noters, or null when no critic qualifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Critics.Models;
using Common.SharedObject;
using Evrifen.Service.Utilities;
using MoreLinq;

namespace Common.Core.Critics.Builders
{
    public class CriticItemSummaryResponseBuilder : ICriticItemSummaryResponseBuilder
    {
        public CriticItemSummaryResponse GetResponse(List<EvaluatedItem> critics, double min, double max, MetricType type)
        {
            if (critics == null)
                throw new ArgumentNullException(nameof(critics));

            // Deduplication runs before the range filter, so only each noter's first item is
            // tested, and a later in-range item from the same noter is never counted.
            var criticsInRange =
                critics.DistinctBy(a => a.Noter)
                    .Where(a => a.Note > min && a.Note <= max).ToList();

            if (!criticsInRange.Any())
            {
                return null;
            }

            // With Average, notes 3, 4 and 4.5 give 11.5 / 3 = 3.83, rounded to 3.8; any other
            // type reports max itself. A comment holding the text "null" is not counted.
            return new CriticItemSummaryResponse
            {
                Note = (type == MetricType.Average) ? Math.Round(criticsInRange.Sum(a => a.Note) / criticsInRange.Count, 1) : max,
                CriticsCount = criticsInRange.Count(a => !a.Comment.IsNullOrEmpty() && a.Comment != "null"),
                NotersCount = criticsInRange.Count
            };
        }
    }
}

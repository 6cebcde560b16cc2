/*
 * Cleans and ranks a set of external notes; a null input gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evrifen.Service.Utilities;

namespace Common.SharedObject.ExternalNotes
{
    public static class ExternalNoteClassifier
    {
        public static List<ExternalNote> GetExternalNotesClassified(IEnumerable<ExternalNote> notes)
        {
            if (notes == null)
            {
                return new List<ExternalNote>();
            }

            // Drops nulls, empty sources and notes of zero or less, then keeps the best note per
            // source (trimmed, case-insensitive). The result is ordered by note descending, then
            // by source. For example, "IMDb" 7 and " imdb " 8 leave only the 8.
            return notes
                .Where(a => a != null && !a.Source.IsNullOrEmpty() && a.Note > 0)
                .GroupBy(a => a.Source.Trim(), StringComparer.OrdinalIgnoreCase)
                .Select(a => a.OrderByDescending(b => b.Note).First())
                .OrderByDescending(a => a.Note)
                .ThenBy(a => a.Source, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }
    }
}

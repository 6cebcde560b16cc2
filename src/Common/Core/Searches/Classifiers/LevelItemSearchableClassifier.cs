/*
 * Sorts searchable items into pertinence bands for a lowercase query and stamps each with a score:
 * 3 when the whole name or any space-separated word equals the query, 1 when neither does, and 0
 * when the item has no image. High and middle both require an image, so the three bands never
 * overlap and together cover every item.
 */
namespace Common.Core.Searches.Classifiers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common.SharedObject.Persons;
    using Evrifen.Service.Utilities;

    /// <summary>
    /// Class LevelItemSearchableClassifier
    /// </summary>
    /// <seealso cref="Common.Core.Searches.Classifiers.ILevelItemSearchableClassifier" />
    public class LevelItemSearchableClassifier : ILevelItemSearchableClassifier
    {
        /// <summary>
        /// Gets the high pertinence level.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <returns>List&lt;ILevelItemSearchable&gt;.</returns>
        public List<ILevelItemSearchable> GetHighLevels(List<ILevelItemSearchable> items, string query)
        {
            // Only the name is lowercased, not the query. With query "hanks", "Tom Hanks" matches
            // by word; "tom hanks" can only match through the whole-name test, since it contains a
            // space.
            return items.Where(a => (a.GetName().Split(' ').Any(b => b.ToLower() == query) || a.GetName().ToLower() == query) && !Utility.IsNullOrEmpty(a.GetImage())).Select(a =>
            {
                // The score is set on the item itself, so the returned list holds the same objects
                // with their scores changed.
                a.SetsearchPertinence(3);
                return a;
            }).ToList();
        }

        /// <summary>
        /// Gets the medium pertinence level.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <returns>List&lt;ILevelItemSearchable&gt;.</returns>
        public List<ILevelItemSearchable> GetMiddleLevels(List<ILevelItemSearchable> items, string query)
        {
            // This is the exact negation of the high band's name test.
            return items.Where(a => a.GetName().Split(' ').All(b => b.ToLower() != query) && a.GetName().ToLower() != query && !Utility.IsNullOrEmpty(a.GetImage())).Select(a =>
            {
                a.SetsearchPertinence(1);
                return a;
            }).ToList();
        }

        /// <summary>
        /// Gets the low pertinence level.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <returns>List&lt;ILevelItemSearchable&gt;.</returns>
        public List<ILevelItemSearchable> GetLowLevels(List<ILevelItemSearchable> items, string query)
        {

            // The query plays no part here: every item without an image lands in this band,
            // whatever its name.
            return items.Where(a => Utility.IsNullOrEmpty(a.GetImage())).Select(a =>
            {
                a.SetsearchPertinence(0);
                return a;
            }).ToList();
        }
    }
}

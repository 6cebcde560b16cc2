/*
 * Returns the movie's categories and tags that the user's tag list lacks, compared
 * case-insensitively under the current culture. Example: userTags ["Drama"], categories ["drama",
 * "Action"] and tags ["action", "Heist"] give ["Action", "Heist"]. Distinct keeps the first
 * spelling it meets, and null or empty names are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Cinemas;
using Evrifen.Service.Utilities;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public class NoUserTagsBuilder : INoUserTagsBuilder
    {
        public List<string> GetUserTags(List<string> userTags, Cinema movie)
        {
            #region Check input

            if (userTags == null)
                throw new ArgumentNullException("userTags");
            if (movie == null)
                throw new ArgumentNullException("movie");

            #endregion

            return movie.GetCategories().Concat(movie.Tags ?? new List<string>())
                .Where(a => !a.IsNullOrEmpty() && !userTags.Any(b => string.Equals(a, b, StringComparison.CurrentCultureIgnoreCase)))
                .Distinct(StringComparer.CurrentCultureIgnoreCase)
                .ToList();
        }
    }
}

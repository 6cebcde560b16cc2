/*
 * Scores how well a movie suits a user. It counts the movie's categories, tags and deep tags found
 * among the user's liked items of degree 3 or 4, compared case-insensitively in the current
 * culture.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Pertinences
{
    public class PertinenceUserForMovie : IPertinenceUserForMovie
    {
        public int GetPertinence(UserConversations user, Cinema movie)
        {
            var favoritesDegrees = new List<int> {3,4};
            var interestingCategories = movie.Categories.Where(a => user.CategoriesLikedForMovies.GetElements(favoritesDegrees).Any(b => string.Equals(a.Name, b, System.StringComparison.CurrentCultureIgnoreCase))).ToList();
            var interestingTags = movie.Tags.Where(a => user.TagsLikedForMovies.GetElements(favoritesDegrees).Any(b => string.Equals(a, b, System.StringComparison.CurrentCultureIgnoreCase))).ToList();
            var interestingDeepTags = movie.DeepTags.Where(a => user.TagsLikedForMovies.GetElements(favoritesDegrees).Any(b => string.Equals(a.Label, b, System.StringComparison.CurrentCultureIgnoreCase))).ToList();
            // Each matching category or tag adds 100. Deep tags add 10 × their count × the sum of
            // their CountIteration. For example, 2 categories, 1 tag and 2 deep tags with
            // iterations 1 and 3 score 200 + 100 + 2×10×4 = 380.
            return interestingCategories.Count * 100 + interestingTags.Count * 100 + interestingDeepTags.Count * 10 * interestingDeepTags.Sum(a => a.CountIteration);
        }
    }
}

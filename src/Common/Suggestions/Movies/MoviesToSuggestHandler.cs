/*
 * Builds a ranked list of movies to suggest to a user from the request's input movies. Build first
 * removes movies already suggested and any that have a disliked category or tag. It then runs
 * every compiler type in enum order, each ranking the remaining candidates its own way, and joins
 * their results while skipping links already output. The result replaces OutPutMovies, which stays
 * empty until Build is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Suggestions.Movies
{
    public class MoviesToSuggestHandler : IMoviesToSuggestHandler
    {
        /// <summary>
        /// Liked degrees are visited from strongest to weakest, so stronger preferences rank first;
        /// the disliked degrees are used together as one exclusion set.
        /// </summary>
        private static readonly List<int> LikedDegrees = new List<int> { 4, 3, 2, 1 };
        private static readonly List<int> DislikedDegrees = new List<int> { -1, -2, -3, -4 };

        private readonly MoviesToSuggestRequest _request;

        public MoviesToSuggestHandler(MoviesToSuggestRequest request)
        {
            if (request == null)
                throw new ArgumentNullException("request");

            _request = request;
            OutPutMovies = new MoviesRepository(new List<IMovieSuggestable>());
        }

        public IMoviesRepository OutPutMovies { get; private set; }

        public void Build()
        {
            var user = _request.User;
            var dislikedCategories = GetElements(user.GetCategoriesLiked(), DislikedDegrees);
            var dislikedTags = GetElements(user.GetTagsLiked(), DislikedDegrees);

            // Each step returns a new repository, so the request's input movies are not changed.
            var candidates = _request.InputMovies
                .GetMovies(link => !user.AreadySuggested(link))
                .GetMoviesWithThisCategories(categories => CountCommon(categories, dislikedCategories) == 0)
                .GetMoviesWithThisTags(tags => CountCommon(tags, dislikedTags) == 0);

            var links = new HashSet<string>();
            var output = new List<IMovieSuggestable>();
            // Enum.GetValues yields values in numeric order, which sets the priority between
            // compilers; a value with no branch in Compile throws NotSupportedException.
            foreach (MoviesToSuggestCompilerType type in Enum.GetValues(typeof(MoviesToSuggestCompilerType)))
            {
                // HashSet.Add returns false for a link already output, so a movie found by two
                // compilers keeps its first position.
                foreach (var movie in Compile(type, candidates).Items.Where(a => links.Add(a.Link)))
                {
                    output.Add(movie);
                }
            }

            OutPutMovies = new MoviesRepository(output);
        }

        private IMoviesRepository Compile(MoviesToSuggestCompilerType type, IMoviesRepository candidates)
        {
            switch (type)
            {
                case MoviesToSuggestCompilerType.ByTags:
                    return CompileByTags(candidates);
                case MoviesToSuggestCompilerType.ByFavoritesActors:
                    return candidates.GetFavoritesMoviesByActors(_request.User.GetFavoritesActors());
                default:
                    throw new NotSupportedException(type.ToString());
            }
        }

        private IMoviesRepository CompileByTags(IMoviesRepository candidates)
        {
            var user = _request.User;
            var links = new HashSet<string>();
            var result = new List<IMovieSuggestable>();
            foreach (var degree in LikedDegrees)
            {
                // Only categories and tags rated at exactly this degree count in this pass, and a
                // degree with neither is skipped.
                var categories = GetElements(user.GetCategoriesLiked(), new List<int> { degree });
                var tags = GetElements(user.GetTagsLiked(), new List<int> { degree });
                if (!categories.Any() && !tags.Any())
                    continue;

                // Movies already placed at a stronger degree are excluded, and the rest are ranked
                // by how many matching categories plus tags they share. For example, at degree 4
                // with liked tags [war, drama], a movie tagged war and drama scores 2 and comes
                // before one tagged war only.
                var movies = candidates.Items
                    .Where(a => !links.Contains(a.Link))
                    .Select(a => new { Movie = a, Count = CountCommon(a.GetCategories(), categories) + CountCommon(a.GetTags(), tags) })
                    .Where(a => a.Count > 0)
                    .OrderByDescending(a => a.Count)
                    .Select(a => a.Movie)
                    .ToList();

                foreach (var movie in movies.Where(a => links.Add(a.Link)))
                {
                    result.Add(movie);
                }
            }

            return new MoviesRepository(result);
        }

        private static List<string> GetElements(IElementsSystemLiked elements, List<int> degrees)
        {
            // A user with no liked elements gives an empty list, which makes CountCommon return 0.
            return elements == null ? new List<string>() : elements.GetElements(degrees);
        }

        /// <summary>
        /// Counts distinct non-empty values that occur in elements, ignoring case; null values or
        /// an empty element list give 0. For example, [Drama, drama, War] against [DRAMA] gives 1.
        /// </summary>
        private static int CountCommon(IEnumerable<string> values, List<string> elements)
        {
            if (values == null || !elements.Any())
                return 0;

            return values.Where(a => !string.IsNullOrEmpty(a))
                .Distinct(StringComparer.CurrentCultureIgnoreCase)
                .Count(a => elements.Any(b => string.Equals(a, b, StringComparison.CurrentCultureIgnoreCase)));
        }
    }
}

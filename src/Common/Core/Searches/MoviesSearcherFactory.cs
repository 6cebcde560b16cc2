namespace Common.Core.Searches
{
    /// <summary>
    /// Class MoviesSearcherFactory
    /// </summary>
    /// <seealso cref="Common.Core.Searches.ISearcherFactory" />
    public class MoviesSearcherFactory : ISearcherFactory
    {
        /// <summary>
        /// Creates the searcher.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns>ISearcher.</returns>
        public ISearcher CreateSearcher(string query)
        {
            return new MoviesSearcher(query);
        }
    }
}

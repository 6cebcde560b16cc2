namespace Common.Core.Searches
{
    /// <summary>
    /// Class PersonsSearcherFactory
    /// </summary>
    /// <seealso cref="Common.Core.Searches.ISearcherFactory" />
    public class PersonsSearcherFactory : ISearcherFactory
    {
        /// <summary>
        /// Creates the searcher.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns>ISearcher.</returns>
        public ISearcher CreateSearcher(string query)
        {
            return new PersonsSearcher(query);
        }
    }
}

namespace Common.Core.Searches
{
    /// <summary>
    /// Class GlobalSearcherFactory
    /// </summary>
    /// <seealso cref="Common.Core.Searches.ISearcherFactory" />
    public class GlobalSearcherFactory : ISearcherFactory
    {
        /// <summary>
        /// Returns an instance of an implementation of a searcher
        /// </summary>
        public ISearcher CreateSearcher(string query)
        {
            return new GlobalSearcher(query);
        }
    }
}

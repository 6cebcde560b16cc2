namespace Common.Core.Searches
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Common.Containers;
    using Common.Core.Searches.Classifiers;
    using Common.SharedObject;
    using Evrifen.Service.Utilities;
    using Unity;

    /// <summary>
    /// Class Searcher
    /// </summary>
    public abstract class Searcher : ISearcher
    {
        /// <summary>
        /// Classifier
        /// </summary>
        protected ILevelItemSearchableClassifier Classifier;

        /// <summary>
        /// The query
        /// </summary>
        protected readonly string Query;

        /// <summary>
        /// The results
        /// </summary>
        protected readonly List<Data> Results;

        #region Methods

        /// <summary>
        /// Searches For Movie or/and Persons
        /// </summary>
        public abstract ISearcher Search();

        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="Searcher"/> class from being created.
        /// </summary>
        private Searcher()
        {
            this.Results = new List<Data>();
            this.Classifier = UnityContainerCommon.GetContainer().Resolve<ILevelItemSearchableClassifier>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Searcher" /> class.
        /// </summary>
        /// <param name="query">The query.</param>
        protected Searcher(string query) : this()
        {
            this.Query = query.ToLower();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets all entities found via the query
        /// </summary>
        /// <returns>List&lt;Data&gt;.</returns>
        public virtual List<Data> GetResults()
        {
            return this.Results;
        }

        #endregion

        #endregion
    }
}

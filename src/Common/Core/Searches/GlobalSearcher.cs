/*
 * Runs one query against cinemas and persons and fills the inherited Results list in ranked order:
 * all high-level matches, then middle, then low, with cinemas ahead of persons inside each level.
 * Search returns the searcher itself so GetResults can be chained.
 */
namespace Common.Core.Searches
{
    using System.Collections.Generic;
    using System.Linq;
    using Common.Datas;
    using Common.Repository;
    using Common.SharedObject;
    using Common.SharedObject.Cinemas;
    using Common.SharedObject.PersonBases;
    using Evrifen.Service.Utilities;

    public class GlobalSearcher : Searcher
    {
        public GlobalSearcher(string query) : base(query)
        {
        }

        #region Implementation of ISearcher

        /// <summary>
        /// Searches For Movie or/and Persons
        /// </summary>
        public override ISearcher Search()
        {

            // Both lookups receive the query already lowercased by the base constructor.
            var cinemas = MongoContext.Instance.CinemaFactory.GetCinemasByName(this.Query);
            var persons = PersonBaseEntitiesCache.Instance.GetPersonsbyName(this.Query);

            // Items that do not implement ILevelItemSearchable never reach the classifier, and
            // OfType keeps only the Cinema objects from what it returns.
            this.Results.AddRange(this.Classifier.GetHighLevels(cinemas.OfType<Common.SharedObject.Persons.ILevelItemSearchable>().ToList(), this.Query).OfType<Cinema>());
            this.Results.AddRange(this.Classifier.GetHighLevels(persons.OfType<Common.SharedObject.Persons.ILevelItemSearchable>().ToList(), this.Query).OfType<PersonBase>());

            this.Results.AddRange(this.Classifier.GetMiddleLevels(cinemas.OfType<Common.SharedObject.Persons.ILevelItemSearchable>().ToList(), this.Query).OfType<Cinema>());
            this.Results.AddRange(this.Classifier.GetMiddleLevels(persons.OfType<Common.SharedObject.Persons.ILevelItemSearchable>().ToList(), this.Query).OfType<PersonBase>());

            this.Results.AddRange(this.Classifier.GetLowLevels(cinemas.OfType<Common.SharedObject.Persons.ILevelItemSearchable>().ToList(), this.Query).OfType<Cinema>());
            this.Results.AddRange(this.Classifier.GetLowLevels(persons.OfType<Common.SharedObject.Persons.ILevelItemSearchable>().ToList(), this.Query).OfType<PersonBase>());
            
            // Results is never cleared, so calling Search again appends the same matches a second
            // time.
            return this;
        }

        #endregion
    }
}

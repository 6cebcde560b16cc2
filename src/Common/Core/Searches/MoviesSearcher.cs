/*
 * Fills the inherited Results list with cinemas whose name matches the lowercased query, in the
 * classifier's level order: high matches first, then middle, then low.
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

    public class MoviesSearcher : Searcher
    {
        public MoviesSearcher(string query) : base(query)
        {
        }

        public override ISearcher Search()
        {
           
            var cinemas = MongoContext.Instance.CinemaFactory.GetCinemasByName(this.Query);

            // The cinema list is filtered and copied again for each level call, and only Cinema
            // objects from each result are kept.
            this.Results.AddRange(this.Classifier.GetHighLevels(cinemas.OfType<Common.SharedObject.Persons.ILevelItemSearchable>().ToList(), this.Query).OfType<Cinema>());
            this.Results.AddRange(this.Classifier.GetMiddleLevels(cinemas.OfType<Common.SharedObject.Persons.ILevelItemSearchable>().ToList(), this.Query).OfType<Cinema>());
            this.Results.AddRange(this.Classifier.GetLowLevels(cinemas.OfType<Common.SharedObject.Persons.ILevelItemSearchable>().ToList(), this.Query).OfType<Cinema>());
            
            // Returning this lets the caller chain GetResults.
            return this;
        }
    }
}

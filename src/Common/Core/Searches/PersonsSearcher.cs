/*
 * Fills the inherited Results list with persons found by name in the person cache, in the
 * classifier's order of high, then middle, then low level matches.
 */
namespace Common.Core.Searches
{
    using System.Linq;
    
    using Common.Repository;
    using Common.SharedObject.PersonBases;

    public class PersonsSearcher : Searcher
    {
        public PersonsSearcher(string query) : base(query)
        {
        }

        public override ISearcher Search()
        {
           
            // The base constructor lowercased the query before it reaches this lookup.
            var persons = PersonBaseEntitiesCache.Instance.GetPersonsbyName(this.Query);

            this.Results.AddRange(this.Classifier.GetHighLevels(persons.OfType<Common.SharedObject.Persons.ILevelItemSearchable>().ToList(), this.Query).OfType<PersonBase>());
            this.Results.AddRange(this.Classifier.GetMiddleLevels(persons.OfType<Common.SharedObject.Persons.ILevelItemSearchable>().ToList(), this.Query).OfType<PersonBase>());
            this.Results.AddRange(this.Classifier.GetLowLevels(persons.OfType<Common.SharedObject.Persons.ILevelItemSearchable>().ToList(), this.Query).OfType<PersonBase>());
            
            // Results keeps growing on repeated calls because nothing clears it.
            return this;
        }
    }
}

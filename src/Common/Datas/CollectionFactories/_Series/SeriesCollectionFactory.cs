/*
 * Lookup and update helpers over the MongoDB collection of Series documents, built on the base
 * CollectionFactory's GetCollectionQuery, GetItems, Db and CollectionName. Series are found by
 * link, by case-insensitive name or by the link of a season they contain. The people getters go
 * through the name lookup and share its matching rules.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.ESeries;
using Common.SharedObject.PersonBases;
using MongoDB.Driver;
using static System.Threading.CancellationToken;

namespace Common.Datas.CollectionFactories._Series
{
    public class SeriesCollectionFactory : CollectionFactory<Common.SharedObject.ESeries.Series>
    {
        public SeriesCollectionFactory(MongoDatabaseBase db, string collectionName)
            : base(db, collectionName)
        {
        }

        public Common.SharedObject.ESeries.Series GetSeriesByUrl(string link)
        {
            // Returns null when no series has the link and throws when more than one does.
            return GetCollectionQuery().SingleOrDefault(a => a.Link == link);
        }

        public Common.SharedObject.ESeries.Series GetSeriesByName(string name)
        {
            // Exact match after lower-casing both sides; series with a null or empty Name never
            // match, and the first hit wins.
            return GetCollectionQuery().FirstOrDefault(a => !string.IsNullOrEmpty(a.Name) && a.Name.ToLower() == name.ToLower());
        }

        public Season GetSeasonByUrl(string linkSeason)
        {
            // Finds the single series that holds a season with this link, then picks that season
            // inside it; duplicate links throw in either step, and no match gives null.
            var series = GetCollectionQuery().SingleOrDefault(a => a.Seasons.Any(b => b.Link == linkSeason));
            return series?.Seasons.SingleOrDefault(a => a.Link == linkSeason);
        }

        public int GetSeriesCount()
        {
            return GetCollectionQuery().Count();
        }

        public void Update(Common.SharedObject.ESeries.Series series)
        {
            var filter = Builders<Common.SharedObject.ESeries.Series>.Filter.Eq(s => s.Id, series.Id);
            // Replaces the whole document whose Id equals series.Id and blocks on Wait; if no
            // document has that Id nothing is inserted, and driver errors surface wrapped in an
            // AggregateException.
            Db.GetCollection<Common.SharedObject.ESeries.Series>(CollectionName).ReplaceOneAsync(filter, series).Wait();
        }

        public List<Actor> GetActors(string seriesName)
        {
            // Null when no series matches the name, otherwise the matched series' own list.
            return GetSeriesByName(seriesName)?.Actors;
        }
        
        public List<Producer> GetProducers(string seriesName)
        {
            return GetSeriesByName(seriesName)?.Producers;
        }
        
        public List<Director> GetDirectors(string seriesName)
        {
            return GetSeriesByName(seriesName)?.Directors;
        }

        public List<Creator> GetCreators(string seriesName)
        {
            return GetSeriesByName(seriesName)?.Creators;
        }
        
        public List<Writer> GetWriters(string seriesName)
        {
            return null;
        }

        public IEnumerable<Common.SharedObject.ESeries.Series> GetSeriesWithMultiWordsName()
        {
            // Splits on single spaces: "The Wire" gives 2 pieces and is kept, "Dexter" gives 1 and
            // is dropped, and "Dexter " gives 2 because of the empty trailing piece.
            return GetItems().Where(a => !string.IsNullOrEmpty(a.Name) && a.Name.Split(' ').Count() > 1);
        }
    }
}

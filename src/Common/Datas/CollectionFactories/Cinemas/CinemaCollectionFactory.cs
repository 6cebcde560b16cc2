/*
 * Reads and replaces Cinema documents in one collection. Most lookups are LINQ queries that the
 * driver runs in the database. GetMovieFromCacheByUrls instead filters the in-memory
 * CinemaEntitiesCache. Single-item lookups return null when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Repository;
using Common.SharedObject.Cinemas;
using MongoDB.Driver;

namespace Common.Datas.CollectionFactories.Cinemas
{
    public class CinemaCollectionFactory : CollectionFactory<Cinema>
    {
        public CinemaCollectionFactory(MongoDatabaseBase db, string collectionName)
            : base(db, collectionName)
        {
        }

        public Cinema GetCinemaById(string id)
        {
            return GetCollectionQuery().FirstOrDefault(a => a.Id == id);
        }

        public Cinema GetCinemaByUrl(string link)
        {
            return GetCollectionQuery().FirstOrDefault(a => a.Link == link);
        }

        public List<Cinema> GetCinemasByIds(IEnumerable<string> ids)
        {
            return GetCollectionQuery().Where(a => ids.Contains(a.Id)).ToList();
        }

        public List<Cinema> GetMovieByUrls(IEnumerable<string> links)
        {
            return GetCollectionQuery().Where(a => links.Contains(a.Link)).ToList();
        }

        public List<Cinema> GetMovieFromCacheByUrls(IEnumerable<string> links)
        {
            // The links are materialized once so a lazy sequence is not enumerated again for every
            // cached movie. The search is linear, checking each cached item against the list.
            var wanted = links.ToList();
            return CinemaEntitiesCache.Instance.Where(a => wanted.Contains(a.Link)).ToList();
        }

        public List<Cinema> GetCinemasByName(string name)
        {
            // Case-insensitive substring match done by lowering both sides.
            return GetCollectionQuery().Where(a => a.Name.ToLower().Contains(name.ToLower())).ToList();
        }

        public IEnumerable<Cinema> GetCinemaByCategory(List<string> categories)
        {
            // Matches on the Name of each category object, while GetCinemaByTags below matches the
            // tag strings themselves.
            return GetCollectionQuery().Where(a => a.Categories.Any(b => categories.Contains(b.Name))).ToList();
        }

        public IEnumerable<Cinema> GetCinemaByTags(List<string> tags)
        {
            return GetCollectionQuery().Where(a => a.Tags.Any(b => tags.Contains(b))).ToList();
        }

        public void Update(Cinema cinema)
        {
            // Replaces the whole document whose Id matches. Without upsert options, a missing Id
            // writes nothing.
            Collection.ReplaceOne(Builders<Cinema>.Filter.Eq(a => a.Id, cinema.Id), cinema);
        }
    }
}

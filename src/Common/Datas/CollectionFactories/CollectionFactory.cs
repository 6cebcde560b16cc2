/*
 * Base for the collection factories: it holds a database and a collection name and offers
 * querying, listing and insertion. The Collection property asks Db for the collection on every
 * access instead of caching it. GetItems(start, offset) pages without an ordering, so page
 * contents follow whatever order the server returns.
 */
using System.Collections.Generic;
using System.Linq;
using MongoDB.Driver;

namespace Common.Datas.CollectionFactories
{
    public class CollectionFactory<T>
    {
        protected readonly MongoDatabaseBase Db;
        protected readonly string CollectionName;

        public CollectionFactory(MongoDatabaseBase db, string collectionName)
        {
            Db = db;
            CollectionName = collectionName;
        }

        protected IMongoCollection<T> Collection
        {
            get { return Db.GetCollection<T>(CollectionName); }
        }

        public IQueryable<T> GetCollectionQuery()
        {
            return Collection.AsQueryable();
        }

        public List<T> GetItems()
        {
            return GetCollectionQuery().ToList();
        }

        public List<T> GetItems(int start, int offset)
        {
            return GetCollectionQuery().Skip(start).Take(offset).ToList();
        }

        public void Add(T item)
        {
            Collection.InsertOne(item);
        }
    }
}

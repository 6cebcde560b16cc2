/*
 * Reads and replaces news documents, paging newest first by Date. The type is written as
 * SharedObject.ENews.News because inside this namespace the bare name News refers to the
 * namespace.
 */
using System.Collections.Generic;
using System.Linq;
using MongoDB.Driver;

namespace Common.Datas.CollectionFactories.News
{
    public class NewsCollectionFactory : CollectionFactory<SharedObject.ENews.News>
    {
        public NewsCollectionFactory(MongoDatabaseBase db, string collectionName)
            : base(db, collectionName)
        {
        }

        public List<SharedObject.ENews.News> GetNews(int start, int offset)
        {
            return GetCollectionQuery().OrderByDescending(a => a.Date).Skip(start).Take(offset).ToList();
        }

        public void Update(SharedObject.ENews.News news)
        {
            Collection.ReplaceOne(Builders<SharedObject.ENews.News>.Filter.Eq(a => a.Id, news.Id), news);
        }
    }
}

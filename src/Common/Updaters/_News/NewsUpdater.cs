/*
 * Saves a news item by passing it straight to the news collection of the MongoContext singleton.
 */
using Common.Datas;
using Common.SharedObject.ENews;

namespace Common.Updaters._News
{
    public class NewsUpdater : INewsUpdater
    {
        public void Update(News news)
        {
            MongoContext.Instance.NewsCollectionFactory.Update(news);
        }
    }
}

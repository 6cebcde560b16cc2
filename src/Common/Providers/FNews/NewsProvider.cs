/*
 * Reads news items from the Mongo news collection through the MongoContext singleton. The methods
 * fetch by id, by a set of ids, by a page, or by a page of only complete items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.SharedObject.ENews;
using MoreLinq;

namespace Common.Providers.FNews
{
    public class NewsProvider : INewsProvider
    {
        public News GetNews(string newsId)
        {
            // Returns the first item with that id, or null when there is none.
            return MongoContext.Instance.NewsCollectionFactory.GetCollectionQuery().FirstOrDefault(a=>a.Id== newsId);
        }

        public IEnumerable<News> GetNewsList(IEnumerable<string> newsIds)
        {
            // The query stays lazy and is run only when enumerated. An empty id list yields no
            // items.
            return MongoContext.Instance.NewsCollectionFactory.GetCollectionQuery().Where(a =>newsIds.Contains(a.Id));  
        }
        public IEnumerable<News> GetNewsList(int start, int offset)
        {
            return MongoContext.Instance.NewsCollectionFactory.GetNews(start, offset);
        }

        public IEnumerable<News> GetValidateNewsList(int start, int offset)
        {
            // Completeness is filtered in the query. After AsEnumerable, DistinctBy keeps the
            // first item per link, then sorting by newest date and paging happen in memory. For
            // example, start 20 and offset 10 give the 21st to 30th items.
            return MongoContext.Instance.NewsCollectionFactory.GetCollectionQuery()
                .Where(a => !string.IsNullOrEmpty(a.Link)
                            && !string.IsNullOrEmpty(a.Title)
                            && !string.IsNullOrEmpty(a.Content)
                            && a.Images != null
                            && a.Images.Any()
                ).AsEnumerable().DistinctBy(a=>a.Link).OrderByDescending(a=>a.Date).Skip(start).Take(offset).ToList();
        }
    }
}

/*
 * Fetches News by one id or by a list of ids, or as a page given start and offset;
 * GetValidateNewsList pages the same way.
 */
using Common.SharedObject.ENews;
using System.Collections.Generic;

namespace Common.Providers.FNews
{
    public interface INewsProvider
    {
        News GetNews(string newsId);

        IEnumerable<News> GetNewsList(IEnumerable<string> newsIds);

        IEnumerable<News> GetNewsList(int start, int offset);

        IEnumerable<News> GetValidateNewsList(int start, int offset);
    }
}

/*
 * Contract returning a window of news items for one user id, chosen by start and offset, as an
 * enumerable.
 */
using Common.SharedObject.ENews;
using System.Collections.Generic;

namespace Common.Core.FNews
{
	public interface INewsBuilder
    {
        IEnumerable<UserNews> GetNews(string userid, int start, int offset);
    }
}

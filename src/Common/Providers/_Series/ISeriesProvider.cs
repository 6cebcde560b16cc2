/*
 * Reads Series documents through the shared MongoContext series factory, by URL, by a single id,
 * or by a set of ids.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories;
using Common.SharedObject;
using Common.SharedObject.ESeries;
using System;
using Evrifen.Service.Utilities;
using System.Linq.Expressions;

namespace Common.Providers._Series
{
    public interface ISeriesProvider
    {
        Series GetSeriesByUrl(string link);

        Series GetSeriesId(string id);

        List<Series> GetSeriesListByIds(IEnumerable<string> ids);
    }

    public class SeriesProvider : ISeriesProvider
    {
        public Series GetSeriesByUrl(string link)
        {
            return Common.Datas.MongoContext.Instance.SeriesFactory.GetSeriesByUrl(link);
        }

        public Series GetSeriesId(string id)
        {
            // Returns null when no series has that id.
            return Common.Datas.MongoContext.Instance.SeriesFactory.GetCollectionQuery().FirstOrDefault(a => a.Id == id);
        }

        public List<Series> GetSeriesListByIds(IEnumerable<string> ids)
        {
            // Ids are matched as a set: unknown ids are simply absent from the result, repeated
            // ids do not repeat documents, and result order is not tied to the order of ids.
            return Common.Datas.MongoContext.Instance.SeriesFactory.GetCollectionQuery().Where(a => ids.Contains(a.Id)).ToList();
        }
    }
}

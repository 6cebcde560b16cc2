using Common.SharedObject.ESeries;
using System.Collections.Generic;

namespace Common.Providers._Series
{
    public interface ISeriesProvider
    {
        Series GetSeriesByUrl(string link);

        Series GetSeriesId(string id);

        List<Series> GetSeriesListByIds(IEnumerable<string> ids);
    }
}

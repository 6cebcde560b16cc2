/*
 * Obtains a SeriesLiked either from a Series object or from a string id.
 */
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;

namespace Common.Factories
{
    public interface ISeriesLikedAdderProvider
    {
        SeriesLiked GetSeries(Series series);
        SeriesLiked GetSeries(string id);
    }
}

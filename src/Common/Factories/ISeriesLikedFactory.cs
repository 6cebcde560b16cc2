/*
 * Builds a SeriesLiked from an ESeries Series through a single Create method.
 */
using Common.SharedObject.Conversations;

namespace Common.Factories
{
    public interface ISeriesLikedFactory
    {
        SeriesLiked Create(Common.SharedObject.ESeries.Series series);
    }
}

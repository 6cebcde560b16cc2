/*
 * Contract building one Series for a series id.
 */
using Common.SharedObject.ESeries;

namespace Common.Core._Series {
    public interface ISeriesBuilder
	{
		Series Build(string seriesId);
	}
}

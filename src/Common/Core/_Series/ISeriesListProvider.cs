/*
 * Contract for a window of series chosen by a SeriesClassificationType, start and offset; that
 * enum includes a None member.
 */
using Common.Datas.CollectionFactories._Series;
using Common.SharedObject.ESeries;
using System.Collections.Generic;

namespace Common.Core._Series
{
	public interface ISeriesListProvider {
		List<Series> GetListSeries(SeriesClassificationType type, int start, int offset);
	}
}

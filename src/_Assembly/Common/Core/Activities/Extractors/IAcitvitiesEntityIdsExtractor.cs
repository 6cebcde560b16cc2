using Common.Datas.CollectionFactories.Activities;
using System.Collections.Generic;

namespace Common.Core.Activities.Extractors
{
	public interface IActivitiesEntityIdsExtractor
	{
		IEnumerable<string> GetEnityIds(IEnumerable<ActivityData> data);
	}
}

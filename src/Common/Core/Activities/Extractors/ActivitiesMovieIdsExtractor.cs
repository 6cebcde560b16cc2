/*
 * Collects the distinct movie ids from activity records that implement IActivityMovie. All other
 * activity kinds and null entries fall out at the type test, and the result is built eagerly into
 * a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Core.Activities.Extractors
{
	public class ActivitiesMovieIdsExtractor : IActivitiesEntityIdsExtractor
	{
		public IEnumerable<string> GetEnityIds(IEnumerable<Datas.CollectionFactories.Activities.ActivityData> data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}

			return data.Where(a => a is Datas.CollectionFactories.Activities.IActivityMovie)
				.Cast<Datas.CollectionFactories.Activities.IActivityMovie>()
				.Select(item => item.MovieId)
				.Distinct()
				.ToList();
		}
	}
}

/*
 * Loader contract over entity ids of one kind, which Type reports as an ActivityEntityType. Load
 * takes a set of ids and returns the loader itself, so a lookup through GetEntityItem or
 * GetEntityItems can be chained straight after it.
 */
using Common.Core.Activities.Models;
using System.Collections.Generic;

namespace Common.Core.Activities.BulkLoaders
{
	public interface IActivitiesBulkLoader
	{
		ActivityEntityType Type
		{
			get;
		}

		IActivitiesBulkLoader Load(IEnumerable<string> entities);
		IActivityEntityItem GetEntityItem(string entityId);

		IEnumerable<IActivityEntityItem> GetEntityItems(IEnumerable<string> entities);
	}
}

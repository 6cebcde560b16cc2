/*
 * Empty interface that only extends IActivityEntityItem and adds no members of its own.
 */
using Common.Core.Activities.BulkLoaders;

namespace Common.SharedObject
{
	public interface IScriptedMedia : IActivityEntityItem
	{
	}
}

using Common.Core.Activities.BulkLoaders;

namespace Common.SharedObject
{
	/// <summary>A movie, a series or a season: a media that activities can be about.</summary>
	public interface IScriptedMedia : IActivityEntityItem
	{
	}
}

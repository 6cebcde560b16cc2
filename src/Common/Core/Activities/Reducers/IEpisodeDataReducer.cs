/*
 * Contract taking an Episode and returning an Episode; whether the result is the same object or a
 * new one is up to implementations.
 */
using Common.SharedObject.ESeries;

namespace Common.Core.Activities.Reducers
{
	public interface IEpisodeDataReducer
	{
		Episode GetEpisode	(Episode episode);
	}
}

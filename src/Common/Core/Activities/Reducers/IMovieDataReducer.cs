/*
 * Contract taking a Cinema movie and returning a Cinema; MovieDataReducerType names two variants,
 * Basic and WithNote.
 */
using Common.SharedObject.Cinemas;

namespace Common.Core.Activities.Reducers
{
	public interface IMovieDataReducer
	{
		Cinema GetMovie	(Cinema movie);
	}
}

/*
 * Selector between the two movie data reducer variants, Basic and WithNote, used to pick which
 * reducer applies.
 */
namespace Common.Core.Activities.Reducers
{
	public enum MovieDataReducerType
	{
		Basic,
		WithNote
	}
}

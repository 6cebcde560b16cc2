/*
 * Selector between the Series and Movie variants of the liked entities checker.
 */
namespace Common.Core.Note.Builders
{
	public enum ItemLikedEntitiesCheckerType
	{
		Series,
		Movie
	}
}

/*
 * Three entity kinds for activity collections: User, Movie and Series; the members match
 * ActivityEntityType one for one.
 */
namespace Common.Core.Activities.Models
{
	public enum ActivitiesEntityType
	{
		User,
		Movie,
		Series
	}
}

/*
 * Kind of entity an activity refers to; the activities bulk loader reports the kind it serves with
 * this type.
 */
namespace Common.Core.Activities.Models
{
	public enum ActivityEntityType
	{
		User,
		Movie,
		Series
	}
}

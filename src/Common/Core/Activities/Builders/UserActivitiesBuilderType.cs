/*
 * Selector between the two user activity builder variants, UserOnly and UserCommunity;
 * implementations decide what each includes.
 */
namespace Common.Core.Activities.Builders
{
	public enum UserActivitiesBuilderType
	{
		UserOnly,
		UserCommunity
	}
}

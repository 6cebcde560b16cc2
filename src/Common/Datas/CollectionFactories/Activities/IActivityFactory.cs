/*
 * Contract creating one ActivityData record for a user id.
 */
namespace Common.Datas.CollectionFactories.Activities
{
	public interface IActivityFactory
	{
		ActivityData Create(string userid);
	}
}

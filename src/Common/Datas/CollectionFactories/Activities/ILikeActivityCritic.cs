/*
 * Extends IActivityCritic, so a like activity carries both the critic Guid and the liker.
 */
namespace Common.Datas.CollectionFactories.Activities
{
	public interface ILikeActivityCritic : IActivityCritic
    {
        string Liker { get; }
    }
}

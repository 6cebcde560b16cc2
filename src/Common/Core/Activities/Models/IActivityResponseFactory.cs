/*
 * Contract turning one stored ActivityData record into the ActivityResponse shape used by the
 * activity builders.
 */
using Common.Datas.CollectionFactories.Activities;

namespace Common.Core.Activities.Models
{
	public interface IActivityResponseFactory
    {
		ActivityResponse Create(ActivityData activity);
	}
}

/*
 * Marks an activity that exposes the Guid of a critic; the like-critic interface builds on it.
 */
using System;

namespace Common.Datas.CollectionFactories.Activities
{
	public interface IActivityCritic
	{
		Guid CriticId { get; }
	}
}

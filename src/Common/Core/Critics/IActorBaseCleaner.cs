/*
 * Void contract acting on a collection of liked series in place; callers see its effect only
 * through that collection.
 */
using Common.SharedObject.Conversations;
using System.Collections.Generic;

namespace Common.Core.Critics
{
	public interface IActorBaseCleaner
	{
		void Clean(ICollection<SeriesLiked> series);
	}
}

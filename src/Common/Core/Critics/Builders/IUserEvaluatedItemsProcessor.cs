/*
 * Void contract, so Compute can only act through side effects, such as filling result from items.
 */
using Common.SharedObject;
using System.Collections.Generic;

namespace Common.Core.Critics.Builders
{
	public interface IUserEvaluatedItemsProcessor
	{
		void Compute(List<EvaluatedItem> result, List<EvaluatedItem> items);
	}
}

/*
 * Contract reducing a whole list of evaluated items to a single critic item response for the given
 * user id.
 */
using Common.Core.Critics.Models;
using Common.SharedObject;
using System.Collections.Generic;

namespace Common.Core.Critics.Builders
{
	public interface ICriticItemGeneralResponseBuilder
	{
		CriticItemResponse Build(List<EvaluatedItem> items, string userId);
	}
}

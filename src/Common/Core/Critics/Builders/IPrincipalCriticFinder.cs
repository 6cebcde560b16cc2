/*
 * Contract selecting one critic item response out of a list of them.
 */
using Common.Core.Critics.Models;
using System.Collections.Generic;

namespace Common.Core.Critics.Builders
{
	public interface IPrincipalCriticFinder
	{
		CriticItemResponse Find(List<CriticItemResponse> items);
	}
}

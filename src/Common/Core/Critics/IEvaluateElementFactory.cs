/*
 * Parameterless contract handing out one EvaluatedElement.
 */
using Common.SharedObject;

namespace Common.Core.Critics
{
	public interface IEvaluateElementFactory
	{
		EvaluatedElement GetEvaluateElement();
	}
}

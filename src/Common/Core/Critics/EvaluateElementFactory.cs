/*
 * Returns a new, empty EvaluatedElement on every call and keeps no state.
 */
using Common.SharedObject;

namespace Common.Core.Critics
{
    public class EvaluateElementFactory : IEvaluateElementFactory
    {
        public EvaluatedElement GetEvaluateElement()
        {
            return new EvaluatedElement();
        }
    }
}

/*
 * Looks up an EvaluatedItem by Guid among category evaluations or among role evaluations.
 */
using System;

namespace Common.SharedObject
{
    public interface IEvaluateItemFinder
    {
        EvaluatedItem FindCategory(Guid evaluateId);
        EvaluatedItem FindRole(Guid evaluateId);
    }
}

using System;

namespace Common.SharedObject
{
    public interface IEvaluateItemFinder
    {
        EvaluatedItem FindCategory(Guid evaluteId);
        EvaluatedItem FindRole(Guid evaluteId);
    }
}

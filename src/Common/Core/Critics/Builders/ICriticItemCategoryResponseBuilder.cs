/*
 * Contract turning a list of evaluated elements into critic item responses for one user id; it
 * returns a list, so one call may yield several items.
 */
using Common.Core.Critics.Models;
using Common.SharedObject;
using System.Collections.Generic;

namespace Common.Core.Critics.Builders {
    public interface ICriticItemCategoryResponseBuilder
    {
        List<CriticItemResponse> Build(List<EvaluatedElement> items, string userId);
    }
}

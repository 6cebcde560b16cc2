/*
 * Contract summarising a list of evaluated items into one CriticItemSummaryResponse, taking min
 * and max doubles and a MetricType that selects Average or Max.
 */
using Common.Core.Critics.Models;
using Common.SharedObject;
using System.Collections.Generic;

namespace Common.Core.Critics.Builders {
    public interface ICriticItemSummaryResponseBuilder
    {
        CriticItemSummaryResponse GetResponse(List<EvaluatedItem> critics, double min, double max, MetricType type);
    }
}

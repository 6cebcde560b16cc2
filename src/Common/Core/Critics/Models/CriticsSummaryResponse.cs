/*
 * Data-contract summary with one global critic entry and a list of per-item entries. The
 * constructor creates the list, so callers can add to it without a null check.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.Core.Critics.Models
{
    [DataContract]
    public class CriticsSummaryResponse
    {
        public CriticsSummaryResponse()
        {
            ItemCritics = new List<CriticItemSummaryResponse>();
        }
        [DataMember]
        public CriticItemSummaryResponse GlobalCritic { get; set; }

        [DataMember]
        public List<CriticItemSummaryResponse> ItemCritics { get; set; }
    }
}

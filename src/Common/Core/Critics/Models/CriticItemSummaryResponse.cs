/*
 * Data-contract summary of one critic figure: a note together with noter and critic counts.
 */
using System.Runtime.Serialization;

namespace Common.Core.Critics.Models
{
    [DataContract]
    public class CriticItemSummaryResponse
    {
        [DataMember]
        public double Note { get; set; }
        [DataMember]
        public int NotersCount { get; set; }
        [DataMember]
        public int CriticsCount { get; set; }
    }
}

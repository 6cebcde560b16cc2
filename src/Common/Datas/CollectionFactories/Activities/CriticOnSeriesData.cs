/*
 * Activity of type CriticOnSeries: a critic with Guid CriticId, written by UserCritic, on the
 * series SeriesId. The constructor copies parent's base fields before setting Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class CriticOnSeriesData : ActivityData, IActivityCritic, IActivitySeries
    {
        public CriticOnSeriesData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.CriticOnSeries;
        }

        [DataMember]
        public Guid CriticId { get; set; }

        [DataMember]
        public string SeriesId { get; set; }

        [DataMember]
        public string UserCritic { get; set; }
    }
}

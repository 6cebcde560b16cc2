/*
 * Activity of type CriticOnSeason: a critic with Guid CriticId, written by UserCritic, on one
 * season addressed by SeriesId plus SeasonId. The constructor copies parent's base fields before
 * setting Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class CriticOnSeasonData : ActivityData, IActivityCritic, IActivitySeries
    {
        public CriticOnSeasonData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.CriticOnSeason;
        }

        [DataMember]
        public Guid CriticId { get; set; }

        [DataMember]
        public string SeriesId { get; set; }

        [DataMember]
        public string SeasonId { get; set; }

        [DataMember]
        public string UserCritic { get; set; }
    }
}

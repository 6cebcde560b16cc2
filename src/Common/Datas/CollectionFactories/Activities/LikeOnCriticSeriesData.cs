/*
 * Activity of type LikeOnCriticSeries: the user in Liker likes a critic (Guid CriticId, written by
 * UserCritic) of the series SeriesId. The constructor copies parent's base fields before setting
 * Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class LikeOnCriticSeriesData : ActivityData, IActivitySeries, ILikeActivityCritic, IActivityCritic
    {
        public LikeOnCriticSeriesData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.LikeOnCriticSeries;
        }

        [DataMember]
        public string SeriesId { get; set; }

        [DataMember]
        public Guid CriticId { get; set; }

        [DataMember]
        public string Liker { get; set; }

        [DataMember]
        public string UserCritic { get; set; }
    }
}

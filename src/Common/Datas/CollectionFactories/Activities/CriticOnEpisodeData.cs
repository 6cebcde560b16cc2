/*
 * Activity of type CriticOnEpisode: a critic with Guid CriticId, written by UserCritic, on one
 * episode addressed by SeriesId, SeasonId and EpisodeId. The constructor copies parent's base
 * fields before setting Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class CriticOnEpisodeData : ActivityData, IActivityCritic, IActivitySeries
    {
        public CriticOnEpisodeData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.CriticOnEpisode;
        }

        [DataMember]
        public Guid CriticId { get; set; }

        [DataMember]
        public string SeriesId { get; set; }

        [DataMember]
        public string SeasonId { get; set; }

        [DataMember]
        public string EpisodeId { get; set; }

        [DataMember]
        public string UserCritic { get; set; }
    }
}

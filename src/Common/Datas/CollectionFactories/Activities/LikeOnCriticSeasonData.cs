/*
 * Activity of type LikeOnCriticSeason: the user in Liker likes a critic (Guid CriticId, written by
 * UserCritic) of one season, addressed by SeriesId plus SeasonId. The constructor copies parent's
 * base fields before setting Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class LikeOnCriticSeasonData : ActivityData, IActivitySeries, ILikeActivityCritic, IActivityCritic
    {
        public LikeOnCriticSeasonData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.LikeOnCriticSeason;
        }

        [DataMember]
        public string SeriesId { get; set; }

        [DataMember]
        public string SeasonId { get; set; }

        [DataMember]
        public Guid CriticId { get; set; }

        [DataMember]
        public string Liker { get; set; }

        [DataMember]
        public string UserCritic { get; set; }
    }
}

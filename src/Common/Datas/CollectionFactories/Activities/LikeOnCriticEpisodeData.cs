/*
 * Activity of type LikeOnCriticEpisode: the user in Liker likes a critic (Guid CriticId, written
 * by UserCritic) on one episode. The episode is addressed by SeriesId, SeasonId and EpisodeId. The
 * constructor copies parent's base fields before setting Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class LikeOnCriticEpisodeData : ActivityData, IActivitySeries, ILikeActivityCritic, IActivityCritic
    {
        public LikeOnCriticEpisodeData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.LikeOnCriticEpisode;
        }

        [DataMember]
        public string SeriesId { get; set; }

        [DataMember]
        public string SeasonId { get; set; }

        [DataMember]
        public string EpisodeId { get; set; }

        [DataMember]
        public Guid CriticId { get; set; }

        [DataMember]
        public string Liker { get; set; }

        [DataMember]
        public string UserCritic { get; set; }
    }
}

/*
 * Activity of type CommentOnCriticSeasonData's CommentOnCriticSeason: a comment by CommentatorId
 * on a critic of one season, addressed by SeriesId plus SeasonId. The critic is identified by the
 * Guid CriticId and its author by UserCritic. The constructor copies parent's base fields before
 * setting Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class CommentOnCriticSeasonData : ActivityData, IActivitySeries, IActivityCritic, IActivityComment
    {
        public CommentOnCriticSeasonData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.CommentOnCriticSeason;
        }

        [DataMember]
        public Guid CommentId { get; set; }

        [DataMember]
        public string SeriesId { get; set; }

        [DataMember]
        public string SeasonId { get; set; }

        [DataMember]
        public Guid CriticId { get; set; }

        [DataMember]
        public string CommentatorId { get; set; }

        [DataMember]
        public string UserCritic { get; set; }
    }
}

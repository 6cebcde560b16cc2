/*
 * Activity of type CommentOnCriticSeries: a comment by CommentatorId on a critic of the series
 * SeriesId, where the critic is identified by the Guid CriticId and its author by UserCritic. The
 * constructor copies parent's base fields before setting Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class CommentOnCriticSeriesData : ActivityData, IActivitySeries, IActivityCritic, IActivityComment
    {
        public CommentOnCriticSeriesData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.CommentOnCriticSeries;
        }

        [DataMember]
        public Guid CommentId { get; set; }

        [DataMember]
        public string SeriesId { get; set; }

        [DataMember]
        public Guid CriticId { get; set; }

        [DataMember]
        public string CommentatorId { get; set; }

        [DataMember]
        public string UserCritic { get; set; }
    }
}

/*
 * Activity of type CommentOnSeries: a comment with Guid CommentId, written by CommentatorId on the
 * series SeriesId. The constructor copies parent's base fields before setting Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class CommentOnSeriesData : ActivityData, IActivitySeries, IActivityComment
    {
        public CommentOnSeriesData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.CommentOnSeries;
        }

        [DataMember]
        public string SeriesId { get; set; }

        [DataMember]
        public Guid CommentId { get; set; }

        [DataMember]
        public string CommentatorId { get; set; }
    }
}

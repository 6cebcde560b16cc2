/*
 * Activity of type CommentOnSeason: a comment (Guid CommentId, by CommentatorId) on one season,
 * addressed by SeriesId plus SeasonId. The constructor copies parent's base fields before setting
 * Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class CommentOnSeasonData : ActivityData, IActivitySeries, IActivityComment
    {
        public CommentOnSeasonData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.CommentOnSeason;
        }

        [DataMember]
        public string SeriesId { get; set; }

        [DataMember]
        public string SeasonId { get; set; }

        [DataMember]
        public Guid CommentId { get; set; }

        [DataMember]
        public string CommentatorId { get; set; }
    }
}

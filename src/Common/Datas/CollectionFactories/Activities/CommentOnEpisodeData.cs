/*
 * Activity of type CommentOnEpisode: a comment (Guid CommentId, by CommentatorId) on one episode,
 * addressed by the string triple SeriesId, SeasonId, EpisodeId. The constructor copies parent's
 * base fields before setting Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class CommentOnEpisodeData : ActivityData, IActivitySeries, IActivityComment
    {
        public CommentOnEpisodeData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.CommentOnEpisode;
        }

        [DataMember]
        public string SeriesId { get; set; }

        [DataMember]
        public string SeasonId { get; set; }

        [DataMember]
        public string EpisodeId { get; set; }

        [DataMember]
        public Guid CommentId { get; set; }

        [DataMember]
        public string CommentatorId { get; set; }
    }
}

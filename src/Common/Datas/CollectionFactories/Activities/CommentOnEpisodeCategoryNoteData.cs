/*
 * Activity of type CommentOnEpisodeCategory: a comment (Guid CommentId, by CommentatorId) on a
 * category note (CategoryNoteId, by CategoryNoterId) of one episode. The episode is addressed by
 * the string triple SeriesId, SeasonId, EpisodeId. The constructor copies parent's base fields
 * before setting Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class CommentOnEpisodeCategoryNoteData : ActivityData, IActivitySeries, IActivityComment
    {
        public CommentOnEpisodeCategoryNoteData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.CommentOnEpisodeCategory;
        }

        [DataMember]
        public Guid CommentId { get; set; }

        [DataMember]
        public string CommentatorId { get; set; }

        [DataMember]
        public string SeriesId { get; set; }

        [DataMember]
        public string SeasonId { get; set; }

        [DataMember]
        public string EpisodeId { get; set; }

        [DataMember]
        public Guid CategoryNoteId { get; set; }

        [DataMember]
        public string CategoryNoterId { get; set; }
    }
}

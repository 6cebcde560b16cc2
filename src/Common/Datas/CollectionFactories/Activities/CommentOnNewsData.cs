/*
 * Activity of type CommentOnNews: a comment with Guid CommentId, written by CommentatorId on the
 * news item NewsId. Of the activity interfaces it implements only IActivityComment.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class CommentOnNewsData : ActivityData, IActivityComment
    {
        public CommentOnNewsData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.CommentOnNews;
        }

        [DataMember]
        public Guid CommentId { get; set; }

        [DataMember]
        public string NewsId { get; set; }

        [DataMember]
        public string CommentatorId { get; set; }
    }
}

/*
 * Activity of type CommentOnCategoryNote: a comment (Guid CommentId, by CommentatorId) on a
 * category note (Guid CategoryNoteId, by CategoryNoterId) of the movie MovieId. Parent's base
 * fields are copied first, then Type is set.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class CommentOnCategoryNoteData : ActivityData, IActivityMovie, IActivityComment
    {
        public CommentOnCategoryNoteData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.CommentOnCategoryNote;
        }

        [DataMember]
        public Guid CommentId { get; set; }

        [DataMember]
        public string CommentatorId { get; set; }

        [DataMember]
        public string MovieId { get; set; }

        [DataMember]
        public Guid CategoryNoteId { get; set; }

        [DataMember]
        public string CategoryNoterId { get; set; }
    }
}

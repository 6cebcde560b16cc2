/*
 * Activity of type CommentOnMovie: a comment with Guid CommentId, written by CommentatorId on the
 * movie MovieId. The constructor copies parent's base fields before setting Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class CommentOnMovieData : ActivityData, IActivityMovie, IActivityComment
    {
        public CommentOnMovieData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.CommentOnMovie;
        }

        [DataMember]
        public Guid CommentId { get; set; }

        [DataMember]
        public string MovieId { get; set; }

        [DataMember]
        public string CommentatorId { get; set; }
    }
}

/*
 * Activity of type CommentOnCriticMovie: a comment by CommentatorId on a critic of the movie
 * MovieId, where the critic is identified by CriticId and its author by UserCritic. Comment and
 * critic ids are Guids; movie and user ids are strings.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class CommentOnCriticMovieData : ActivityData, IActivityMovie, IActivityCritic, IActivityComment
    {
        public CommentOnCriticMovieData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.CommentOnCriticMovie;
        }

        [DataMember]
        public Guid CommentId { get; set; }

        [DataMember]
        public string MovieId { get; set; }

        [DataMember]
        public Guid CriticId { get; set; }

        [DataMember]
        public string CommentatorId { get; set; }

        [DataMember]
        public string UserCritic { get; set; }
    }
}

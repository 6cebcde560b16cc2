/*
 * Activity of type LikeOnCriticMovie: the user in Liker likes a critic (Guid CriticId, written by
 * UserCritic) of the movie MovieId. The constructor copies parent's base fields before setting
 * Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class LikeOnCriticMovieData : ActivityData, IActivityMovie, ILikeActivityCritic, IActivityCritic
    {
        public LikeOnCriticMovieData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.LikeOnCriticMovie;
        }

        [DataMember]
        public string MovieId { get; set; }

        [DataMember]
        public Guid CriticId { get; set; }

        [DataMember]
        public string Liker { get; set; }

        [DataMember]
        public string UserCritic { get; set; }
    }
}

/*
 * Activity of type CriticOnMovie: a critic with Guid CriticId, written by UserCritic, on the movie
 * MovieId. The constructor copies parent's base fields before setting Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class CriticOnMovieData : ActivityData, IActivityMovie, IActivityCritic
    {
        public CriticOnMovieData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.CriticOnMovie;
        }

        [DataMember]
        public Guid CriticId { get; set; }

        [DataMember]
        public string MovieId { get; set; }

        [DataMember]
        public string UserCritic { get; set; }
    }
}

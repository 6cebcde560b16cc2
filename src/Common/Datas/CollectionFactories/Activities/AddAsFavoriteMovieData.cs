/*
 * Activity of type AddAsFavoriteMovie tied to one movie by its string MovieId; the constructor
 * copies parent's base fields, then sets Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class AddAsFavoriteMovieData : ActivityData, IActivityMovie
    {
        public AddAsFavoriteMovieData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.AddAsFavoriteMovie;
        }

        [DataMember]
        public string MovieId { get; set; }
    }
}

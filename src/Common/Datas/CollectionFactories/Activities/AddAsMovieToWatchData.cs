/*
 * Activity of type AddAsMovieToWatch tied to one movie by its string MovieId; the constructor
 * copies parent's base fields, then sets Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class AddAsMovieToWatchData : ActivityData, IActivityMovie
    {
        public AddAsMovieToWatchData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.AddAsMovieToWatch;
        }

        [DataMember]
        public string MovieId { get; set; }
    }
}

/*
 * Activity of type AddAsMovieAreadyWatched tied to one movie by its string MovieId; the
 * constructor copies parent's base fields, then sets Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class AddAsMovieAreadyWatchedData : ActivityData, IActivityMovie
    {
        public AddAsMovieAreadyWatchedData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.AddAsMovieAreadyWatched;
        }

        [DataMember]
        public string MovieId { get; set; }
    }
}

/*
 * Activity of type LikeOnNews linking NewsId and LikerId; it implements no activity interfaces,
 * and its base fields are copied from parent before Type is set.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class LikeOnNewsData : ActivityData
    {
        public LikeOnNewsData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.LikeOnNews;
        }

        [DataMember]
        public string NewsId { get; set; }

        [DataMember]
        public string LikerId { get; set; }

    }
}

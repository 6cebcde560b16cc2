/*
 * Serializable activity payload for a like on a critic of a series: the critic, the like, the
 * series, the liker, the critic's author and the critic's photos.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;

namespace Common.Core.Activities.Models.Critics
{
	[DataContract]
	public class LikeOnCriticSeriesResponse : ActivityResponse
	{
		public LikeOnCriticSeriesResponse (ActivityResponse parent)
			: base (parent)
		{
			// Runs after the base constructor, so it replaces any Type set there.
			Type = ActivityModelType.LikeOnCriticSeries;
		}

        [DataMember]
        public EvaluatedItem Critic { get; set; }

        [DataMember]
        public Like Like { get; set; }

        [DataMember]
        public Series Series { get; set; }

        [DataMember]
        public UserConversations Liker { get; set; }
        [DataMember]
        public UserConversations CriticUser { get; set; }

        [DataMember]
        public List<Photo> Photos { get; set; }
    }
}

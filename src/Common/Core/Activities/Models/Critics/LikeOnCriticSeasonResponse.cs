/*
 * Serializable activity payload for a like on a critic of a season. It holds the critic, the like,
 * the season and its series, the liker, the critic's author and the critic's photos.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;

namespace Common.Core.Activities.Models.Critics
{
	[DataContract]
	public class LikeOnCriticSeasonResponse : ActivityResponse
	{
		public LikeOnCriticSeasonResponse (ActivityResponse parent)
			: base (parent)
		{
			// Assigned after base(parent), so this value wins.
			Type = ActivityModelType.LikeOnCriticSeason;
		}

        [DataMember]
        public EvaluatedItem Critic { get; set; }

        [DataMember]
        public Like Like { get; set; }

        [DataMember]
        public Series Series { get; set; }
        [DataMember]
        public Season Season { get; set; }

        [DataMember]
        public UserConversations Liker { get; set; }
        [DataMember]
        public UserConversations CriticUser { get; set; }

        /// <summary>
        /// Null until a caller assigns a list.
        /// </summary>
        [DataMember]
        public List<Photo> Photos { get; set; }
    }
}

/*
 * Serializable activity payload for a like on a critic of an episode. It holds the critic, the
 * like, the episode with its season and series, the liker, the critic's author and the critic's
 * photos.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;

namespace Common.Core.Activities.Models.Critics
{
    [DataContract]
    public class LikeOnCriticEpisodeResponse : ActivityResponse
    {
        public LikeOnCriticEpisodeResponse(ActivityResponse parent)
			: base(parent)
		{
			Type = ActivityModelType.LikeOnCriticEpisode;
		}

        [DataMember]
        public EvaluatedItem Critic { get; set; }

        /// <summary>
        /// DataMember without a Name serializes under the property name, so renaming a property
        /// changes the wire format.
        /// </summary>
        [DataMember]
        public Like Like { get; set; }

        [DataMember]
        public Series Series { get; set; }
        [DataMember]
        public Season Season { get; set; }
        [DataMember]
        public Episode Episode { get; set; }

        [DataMember]
        public UserConversations Liker { get; set; }
        [DataMember]
        public UserConversations CriticUser { get; set; }
        /// <summary>
        /// Not set by the constructor, so it is null until assigned.
        /// </summary>
        [DataMember]
        public List<Photo> Photos { get; set; }
    }
}

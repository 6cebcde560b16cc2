/*
 * Serializable activity payload for a like on a critic of a movie: the critic, the like, the movie
 * as a Cinema, the liker, the critic's author and photos.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Activities.Models.Critics
{
	[DataContract]
	public class LikeOnCriticMovieResponse : ActivityResponse
	{
		public LikeOnCriticMovieResponse (ActivityResponse parent)
			: base (parent)
		{
			// Set after base construction, so it overrides any Type set there.
			Type = ActivityModelType.LikeOnCriticMovie;
		}

        [DataMember]
        public EvaluatedItem Critic { get; set; }

        [DataMember]
        public Like Like { get; set; }

        [DataMember]
        public Cinema Movie { get; set; }

        [DataMember]
        public UserConversations Liker { get; set; }
        [DataMember]
        public UserConversations CriticUser { get; set; }

        [DataMember]
        public List<Photo> Photos { get; set; }
    }
}

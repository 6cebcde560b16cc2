/*
 * Serializable activity payload for a critic written on a movie, carrying the photos, the critic,
 * the movie as a Cinema and the critic's author.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Activities.Models.Critics
{
	[DataContract]
	public class CriticOnMovieResponse : ActivityResponse
	{
        public CriticOnMovieResponse(ActivityResponse parent)
            : base(parent)
		{
			// Set after base(parent) runs, so it wins over any Type set during base construction.
			Type = ActivityModelType.CriticOnMovie;
		}

        [DataMember]
        public List<Photo> Photos { get; set; }

        [DataMember]
        public EvaluatedItem Critic { get; set; }

        [DataMember]
        public Cinema Movie { get; set; }

        [DataMember]
        public UserConversations CriticUser { get; set; }
    }
}

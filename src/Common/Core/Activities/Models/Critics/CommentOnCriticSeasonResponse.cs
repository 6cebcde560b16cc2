/*
 * Serializable activity payload for a comment on a critic of a season. It holds the critic, the
 * comment, the season and its series, the commentator, the critic's author and the critic's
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
	public class CommentOnCriticSeasonResponse : ActivityResponse
	{
		public CommentOnCriticSeasonResponse (ActivityResponse parent)
			: base (parent)
		{
			// Assigned after base(parent), so it overrides any Type set during base construction.
			Type = ActivityModelType.CommentOnCriticSeason;
		}

        [DataMember]
        public EvaluatedItem Critic { get; set; }

        [DataMember]
        public LocalComment Comment { get; set; }

        [DataMember]
        public Series Series { get; set; }
        [DataMember]
        public Season Season { get; set; }

        [DataMember]
        public UserConversations Commentator { get; set; }
        [DataMember]
        public UserConversations CriticUser { get; set; }
        [DataMember]
        public List<Photo> Photos { get; set; }
    }
}

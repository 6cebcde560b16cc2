/*
 * Serializable activity payload for a comment on a season, giving the comment, the season, its
 * series and the commentator.
 */
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;

namespace Common.Core.Activities.Models
{
	[DataContract]
	public class CommentOnSeasonResponse : ActivityResponse
	{
		public CommentOnSeasonResponse (ActivityResponse parent)
			: base (parent)
		{
			// Assigned after base construction, so it replaces any Type set there.
			Type = ActivityModelType.CommentOnSeason;
		}

        [DataMember]
        public LocalComment Comment { get; set; }
        [DataMember]
        public Series Series { get; set; }
        [DataMember]
        public Season Season { get; set; }

        [DataMember]
        public UserConversations Commentator { get; set; }
    }
}

/*
 * Serializable activity payload for a reply to a comment on a movie. It carries the reply, the
 * comment it answers, the movie as a Cinema, and the authors of both comments.
 */
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Activities.Models
{
	[DataContract]
	public class ReactionOnCommentMovieResponse : ActivityResponse
	{
		public ReactionOnCommentMovieResponse (ActivityResponse parent)
			: base (parent)
		{
			// Assigned after base(parent), so this Type replaces any set during base construction.
			Type = ActivityModelType.ReactionOnCommentMovie;
		}

        [DataMember]
        public LocalComment Comment { get; set; }
        [DataMember]
        public LocalComment ParentComment { get; set; }
        [DataMember]
        public Cinema Movie { get; set; }

        [DataMember]
        public UserConversations CommentatorParentUser { get; set; }
        [DataMember]
        public UserConversations Commentator { get; set; }
    }
}

/*
 * Serializable activity payload for a comment on a movie, holding the comment, the movie as a
 * Cinema and the commentator beside the parent response's fields.
 */
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Activities.Models
{
	[DataContract]
	public class CommentOnMovieResponse : ActivityResponse
	{
		public CommentOnMovieResponse (ActivityResponse parent)
			: base (parent)
		{
			Type = ActivityModelType.CommentOnMovie;
		}

        [DataMember]
        public LocalComment Comment { get; set; }

        [DataMember]
        public Cinema Movie { get; set; }

        [DataMember]
        public UserConversations Commentator { get; set; }
    }
}

/*
 * Serializable activity payload for a comment on a critic of a movie: the critic, the comment, the
 * movie as a Cinema, the commentator, the critic's author and the critic's photos.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Activities.Models.Critics
{
	[DataContract]
	public class CommentOnCriticMovieResponse : ActivityResponse
	{
		public CommentOnCriticMovieResponse (ActivityResponse parent)
			: base (parent)
		{
			Type = ActivityModelType.CommentOnCriticMovie;
		}

        [DataMember]
        public EvaluatedItem Critic { get; set; }

        [DataMember]
        public LocalComment Comment { get; set; }

        /// <summary>
        /// A plain Cinema here, whereas the note-based payloads use MovieWithUserGlobalNote.
        /// </summary>
        [DataMember]
        public Cinema Movie { get; set; }

        [DataMember]
        public UserConversations Commentator { get; set; }
        [DataMember]
        public UserConversations CriticUser { get; set; }
        [DataMember]
        public List<Photo> Photos { get; set; }
    }
}

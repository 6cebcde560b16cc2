/*
 * Serializable activity payload for a comment on a role note about a movie. It holds the comment,
 * the movie with its global note, the commentator, the role note and the user who wrote it.
 */
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Activities.Models
{
    [DataContract]
    public class CommentOnRoleNoteResponse : ActivityResponse
    {
        public CommentOnRoleNoteResponse(ActivityResponse parent)
			: base(parent)
		{
			// Set after base(parent) has run.
			Type = ActivityModelType.CommentOnRoleNote;
		}

        [DataMember]
        public LocalComment Comment { get; set; }
        
        [DataMember]
        public MovieWithUserGlobalNote Movie { get; set; }
        
        [DataMember]
        public UserConversations Commentator { get; set; }
        
        [DataMember]
        public EvaluatedItem RoleNote { get; set; }
        
        [DataMember]
        public UserConversations RoleNoter { get; set; }
    }
}

/*
 * Serializable activity payload for a like on a role note about a movie. It holds the like, the
 * movie with its global note, the liker, the role note and the user who wrote that note.
 */
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Activities.Models
{
    [DataContract]
    public class LikeOnRoleNoteResponse : ActivityResponse
    {
        public LikeOnRoleNoteResponse(ActivityResponse parent)
            : base(parent)
        {
            // Set after base(parent) runs, so this value overrides any Type set during base
            // construction.
            Type = ActivityModelType.LikeOnRoleNote;
        }

        [DataMember]
        public Like Like { get; set; }

        [DataMember]
        public MovieWithUserGlobalNote Movie { get; set; }

        [DataMember]
        public UserConversations Liker { get; set; }

        [DataMember]
        public EvaluatedItem RoleNote { get; set; }

        [DataMember]
        public UserConversations RoleNoter { get; set; }
    }
}

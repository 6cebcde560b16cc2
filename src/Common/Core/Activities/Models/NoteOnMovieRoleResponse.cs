/*
 * Serializable activity payload for a role note on a movie, holding the movie with its global
 * note, the role note and the user who wrote it.
 */
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Activities.Models
{
    [DataContract]
    public class NoteOnMovieRoleResponse : ActivityResponse
    {
        public NoteOnMovieRoleResponse(ActivityResponse parent)
			: base(parent)
		{
			// Set after base(parent), so this value wins.
			Type = ActivityModelType.NoteOnMovieRole;
		}

        [DataMember]
        public MovieWithUserGlobalNote Movie { get; set; }

        [DataMember]
        public EvaluatedItem RoleNote { get; set; }
        [DataMember]
        public UserConversations RoleNoter { get; set; }
    }
}

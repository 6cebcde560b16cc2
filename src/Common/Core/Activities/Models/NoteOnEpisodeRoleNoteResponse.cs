/*
 * Serializable activity payload for a role note on an episode. It holds the series, season and
 * episode with its global note, any photos, the role note and the user who wrote it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;

namespace Common.Core.Activities.Models
{
    [DataContract]
    public class NoteOnEpisodeRoleNoteResponse : ActivityResponse
    {
        public NoteOnEpisodeRoleNoteResponse(ActivityResponse parent)
			: base(parent)
		{
			// The enum member is NoteOnEpisodeRole, not a name matching the class.
			Type = ActivityModelType.NoteOnEpisodeRole;
		}

        [DataMember]
        public Series Series { get; set; }

        [DataMember]
        public Season Season { get; set; }

        [DataMember]
        public EpisodeWithUserGlobalNote Episode { get; set; }

        /// <summary>
        /// The constructor leaves this null until a caller assigns a list.
        /// </summary>
        [DataMember]
        public List<Photo> Photos { get; set; }

        [DataMember]
        public EvaluatedItem RoleNote { get; set; }

        [DataMember]
        public UserConversations RoleNoter { get; set; }
    }
}

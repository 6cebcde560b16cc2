/*
 * Serializable activity payload for a category note on an episode. It carries the series, the
 * season, the episode with its global note, the category note and the user who wrote it.
 */
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;

namespace Common.Core.Activities.Models
{
    [DataContract]
    public class NoteOnEpisodeCategoryNoteResponse : ActivityResponse
    {
        public NoteOnEpisodeCategoryNoteResponse(ActivityResponse parent)
			: base(parent)
		{
			// The enum member is NoteOnEpisodeCategory, without the trailing "Note" of the class
			// name.
			Type = ActivityModelType.NoteOnEpisodeCategory;
		}

        [DataMember]
        public Series Series { get; set; }

        [DataMember]
        public Season Season { get; set; }

        /// <summary>
        /// Typed as EpisodeWithUserGlobalNote rather than Episode, unlike the comment and critic
        /// payloads.
        /// </summary>
        [DataMember]
        public EpisodeWithUserGlobalNote Episode { get; set; }

        [DataMember]
        public EvaluatedItem CategoryNote { get; set; }

        [DataMember]
        public UserConversations CategoryNoter { get; set; }
    }
}

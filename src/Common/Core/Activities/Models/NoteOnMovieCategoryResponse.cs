/*
 * Serializable activity payload for a category note on a movie, holding the movie with its global
 * note, the category note and its author.
 */
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Activities.Models
{
    [DataContract]
    public class NoteOnMovieCategoryResponse : ActivityResponse
    {
        public NoteOnMovieCategoryResponse(ActivityResponse parent)
			: base(parent)
		{
			// Assigned after base construction, so it replaces any Type set there.
			Type = ActivityModelType.NoteOnMovieCategory;
		}

        [DataMember]
        public MovieWithUserGlobalNote Movie { get; set; }

        [DataMember]
        public EvaluatedItem CategoryNote { get; set; }

        [DataMember]
        public UserConversations CategoryNoter { get; set; }
    }
}

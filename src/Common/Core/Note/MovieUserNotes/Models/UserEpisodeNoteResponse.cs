/*
 * Serializable data contracts for an episode's notes: the full list of notes, or a single note,
 * alongside the user, series, season and episode.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;

namespace Common.Core.Note.MovieUserNotes.Models
{
	[DataContract]
	public class UserEpisodeNoteResponse
	{
		/// <summary>
		/// Notes starts as an empty list so builders can add to it directly.
		/// </summary>
		public UserEpisodeNoteResponse()
		{
			Notes = new List<ElementBaseLiked>();
		}

		[DataMember]
		public Series Series { get; set; }

		[DataMember]
		public Season Season { get; set; }

		[DataMember]
		public Episode Episode { get; set; }

		[DataMember]
		public UserConversations User { get; set; }

		[DataMember]
		public List<ElementBaseLiked> Notes { get; set; }
	}


	/// <summary>
	/// Single-note form; the item builder leaves every member null when the user has no liked entry
	/// for the episode.
	/// </summary>
	[DataContract]
	public class UserEpisodeNoteItemResponse
	{
		[DataMember]
		public Series Series { get; set; }

		[DataMember]
		public Season Season { get; set; }

		[DataMember]
		public Episode Episode { get; set; }

		[DataMember]
		public UserConversations User { get; set; }

		[DataMember]
		public ElementBaseLiked Note { get; set; }
	}
}

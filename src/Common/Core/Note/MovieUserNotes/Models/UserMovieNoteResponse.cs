/*
 * Serializable data contracts pairing a user and a movie with either the full list of the user's
 * notes or a single note.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Note.MovieUserNotes.Models
{
	[DataContract]
	public class UserMovieNoteResponse
	{
		/// <summary>
		/// The list is created here so the builder can append critics and roles without a null
		/// check.
		/// </summary>
		public UserMovieNoteResponse()
		{
			Notes = new List<ElementBaseLiked>();
		}

		[DataMember]
		public Cinema Movie { get; set; }

		[DataMember]
		public UserConversations User { get; set; }

		[DataMember]
		public List<ElementBaseLiked> Notes { get; set; }
	}

	[DataContract]
	public class UserMovieNoteItemResponse
	{
		[DataMember]
		public Cinema Movie { get; set; }

		[DataMember]
		public UserConversations User { get; set; }

		[DataMember]
		public ElementBaseLiked Note { get; set; }
	}
}

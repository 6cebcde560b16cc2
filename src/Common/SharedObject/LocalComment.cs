/*
 * Serializable comment with an author, text and date that can itself receive comments and likes,
 * forming nested threads. Both lists start empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;
using Common.Updaters.Notes;

namespace Common.SharedObject
{
	[Serializable]
	[DataContract]
	[BsonIgnoreExtraElements]
	public class LocalComment : ICommentables, ILikeables
	{
		public LocalComment()
		{
			Comments = new List<LocalComment>();
			Likes = new List<Like>();
		}

		[DataMember]
		public Guid Id { get; set; }

		[DataMember]
		public string Commentator { get; set; }

		[DataMember]
		public string Comment { get; set; }

		[DataMember]
		public DateTime Date { get; set; }

		/// <summary>
		/// Each reply is another LocalComment, so the tree can be any depth.
		/// </summary>
		[DataMember]
		public List<LocalComment> Comments { get; set; }

		[DataMember]
		public List<Like> Likes { get; set; }
	}
}

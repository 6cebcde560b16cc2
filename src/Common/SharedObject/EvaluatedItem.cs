using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Evrifen.Service.Utilities;
using Common.SharedObject.Conversations;
using Common.Updaters.Notes;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject
{
	[Serializable]
	[DataContract]
	[BsonIgnoreExtraElements(Inherited = true)]
	[KnownType(typeof(EvaluatedItemFilm))]
	[KnownType(typeof(EvaluatedFilmWithImage))]
	[KnownType(typeof(RoleEvaluateItem))]
	[KnownType(typeof(RolEvaluatedItemResponse))]
	[BsonKnownTypes(typeof(RoleEvaluateItem))]
	public class EvaluatedItem : ICommentables, ILikeables
	{
		public EvaluatedItem()
		{
			Comments = new List<LocalComment>();
			Likes = new List<Like>();
		}

		/// <summary>
		/// Copies every value of <paramref name="parent"/> that this item can hold, so that a derived item keeps
		/// the values of the specific type it is built from. Lists are shared, not cloned.
		/// </summary>
		public EvaluatedItem(EvaluatedItem parent) : this()
		{
			if (parent == null)
			{
				throw new ArgumentNullException(nameof(parent));
			}

			Utility.TransfertProperties(parent, this);
		}

		[DataMember]
		public Guid Id { get; set; }

		[DataMember]
		public string Noter { get; set; }

		[DataMember]
		public double Note { get; set; }

		[DataMember]
		public string Comment { get; set; }

		[DataMember]
		public DateTime Date { get; set; }

		[DataMember]
		public List<LocalComment> Comments { get; set; }

		[DataMember]
		public List<Like> Likes { get; set; }
	}
}

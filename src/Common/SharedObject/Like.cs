/*
 * Serializable record of who liked something and when; unknown BSON fields are ignored on read.
 */
using System;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject
{
	[Serializable]
	[DataContract]
	[BsonIgnoreExtraElements]
	public class Like
	{
		[DataMember]
		public string Liker { get; set; }

		[DataMember]
		public DateTime Date { get; set; }
	}
}

/*
 * Serializable group of evaluated items sharing one element type. The item list starts empty, and
 * extra BSON fields are ignored on read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject
{
	[Serializable]
	[DataContract]
	[BsonIgnoreExtraElements]
	public class EvaluatedElement
	{
		public EvaluatedElement()
		{
			Items = new List<EvaluatedItem>();
		}

		[DataMember]
		public EvaluateElementType Type { get; set; }

		[DataMember]
		public List<EvaluatedItem> Items { get; set; }
	}
}

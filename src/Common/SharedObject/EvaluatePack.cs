/*
 * Serializable container of evaluated elements. The list starts empty, and unknown stored fields
 * are ignored when read from BSON.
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
	public class EvaluatePack
	{
		public EvaluatePack()
		{
			EvaluateElements = new List<EvaluatedElement>();
		}

		[DataMember]
		public List<EvaluatedElement> EvaluateElements { get; set; }
	}
}

/*
 * Evaluated item tagged with an element type; one constructor copies the values of an existing
 * item.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
	[Serializable]
	[DataContract]
	public class EvaluatedItemFilm : EvaluatedItem
	{
		public EvaluatedItemFilm()
		{
		}

		public EvaluatedItemFilm(EvaluatedItem parent) : base(parent)
		{
		}

		[DataMember]
		public EvaluateElementType Type { get; set; }
	}
}

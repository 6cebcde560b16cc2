/*
 * Evaluated item that also records an actor id.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
	[Serializable]
	[DataContract]
	public class RoleEvaluateItem : EvaluatedItem
	{
		[DataMember]
		public string ActorId { get; set; }
	}
}

/*
 * Data-contract enum of the three critic item kinds, General, Category and Role, matching the
 * three critic item response builders.
 */
using System.Runtime.Serialization;

namespace Common.Core.Critics.Models
{
	[DataContract]
	public enum CriticItemType
	{
		[EnumMember]
		General,
		[EnumMember]
		Category,
		[EnumMember]
		Role
	}
}

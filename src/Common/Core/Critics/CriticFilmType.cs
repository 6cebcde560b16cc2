/*
 * Data-contract enum telling whether a critic targets a Movie or a Series; EnumMember serializes
 * each member by name.
 */
using System.Runtime.Serialization;

namespace Common.Core.Critics
{
	[DataContract]
	public enum CriticFilmType
	{
		[EnumMember]
		Movie,
		[EnumMember]
		Series
	}
}

/*
 * Data-contract enum of four movie listing kinds; each member carries EnumMember, so the data
 * contract serializer writes it by its name.
 */
using System.Runtime.Serialization;

namespace Common
{
	[DataContract]
	public enum CinemaPersistType
	{
		[EnumMember]
		CinemaAll,
		[EnumMember]
		CinemaAlwaysShowing,
		[EnumMember]
		CinemaReleasesOfTheWeek,
		[EnumMember]
		CinemaNext
	}
}

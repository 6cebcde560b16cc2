/*
 * Data-contract enum of series classifications used to pick series lists, each serialized by name;
 * None is included as an explicit member.
 */
using System.Runtime.Serialization;

namespace Common.Datas.CollectionFactories._Series
{
	[DataContract]
	public enum SeriesClassificationType
	{
		[EnumMember]
		TopAllTime,
		[EnumMember]
		TopNow,
		[EnumMember]
		TopNewMostExpected,
		[EnumMember]
		TopRenewedMostExpected,
		[EnumMember]
		None
	}
}

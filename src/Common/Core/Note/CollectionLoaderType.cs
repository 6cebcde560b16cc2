/*
 * Data-contract enum of three collection loader kinds, Award, Vod and Category, each serialized by
 * name.
 */
using System.Runtime.Serialization;

namespace Common.Core.Note
{
	[DataContract]
	public enum CollectionLoaderType
	{
		[EnumMember]
		Award,
		[EnumMember]
		Vod,
		[EnumMember]
		Category
	}
}

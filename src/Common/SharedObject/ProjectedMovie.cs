/*
 * Pairs a movie link with a projection type as an RSS parser model. IsValidated requires a
 * non-empty link and a type other than None.
 */
using System.Runtime.Serialization;
using Evrifen.Service.Utilities;

namespace Common.SharedObject
{
	[DataContract]
	public class ProjectedMovie : Data, IRssParserModel
	{
		[DataMember]
		public string Link { get; set; }

		[DataMember]
		public MovieProjectedType Type { get; set; }

		public ProjectedMovie()
		{
			// Defaulting to None means an instance with no type set fails IsValidated.
			Type = MovieProjectedType.None;
		}

		public ProjectedMovie(string link, MovieProjectedType type)
		{
			Link = link;
			Type = type;
		}

		public bool IsValidated()
		{
			return !Link.IsNullOrEmpty() && Type != MovieProjectedType.None;
		}

		public override string GetLink()
		{
			return Link;
		}
	}
}

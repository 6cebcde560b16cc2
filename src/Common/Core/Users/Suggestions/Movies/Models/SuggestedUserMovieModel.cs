/*
 * Data-contract model for one suggested movie as returned to callers. The constructor starts every
 * list member empty, so a freshly built model serializes empty arrays instead of nulls. Scalar
 * members keep their defaults until a builder sets them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Award;
using Common.Suggestions.Movies.FavoritesActors;

namespace Common.Core.Users.Suggestions.Movies.Models
{
	[DataContract]
	public class SuggestedUserMovieModel
	{
		/// <summary>
		/// Builders can add to these lists directly without null checks.
		/// </summary>
		public SuggestedUserMovieModel()
		{
			Categories = new List<string>();
			UserTags = new List<string>();
			OthersTags = new List<string>();
			ExternalNotes = new List<ExternalNote>();
			Videos = new List<Video>();
			Actors = new List<ActorWithMovieLiked>();
			Awards = new List<AwardForFilmWithImage>();
			Vods = new List<VodWithImage>();
		}

		[DataMember]
		public string Id { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Image { get; set; }

		/// <summary>
		/// A ReleaseDate left unset stays DateTime.MinValue.
		/// </summary>
		[DataMember]
		public DateTime ReleaseDate { get; set; }

		[DataMember]
		public List<string> Categories { get; set; }

		[DataMember]
		public List<string> UserTags { get; set; }

		[DataMember]
		public List<string> OthersTags { get; set; }

		[DataMember]
		public List<ExternalNote> ExternalNotes { get; set; }

		[DataMember]
		public List<Video> Videos { get; set; }

		[DataMember]
		public List<ActorWithMovieLiked> Actors { get; set; }

		[DataMember]
		public List<AwardForFilmWithImage> Awards { get; set; }

		[DataMember]
		public List<VodWithImage> Vods { get; set; }
	}
}

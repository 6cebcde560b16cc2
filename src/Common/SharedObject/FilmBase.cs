/*
 * Provides a light film reference holding only an id, a name and a link, plus a factory that
 * copies those three values from any IFilmBase.
 */
using System;
using System.Runtime.Serialization;
using Common.SharedObject.Cinemas;
using Evrifen.Service.Utilities;

namespace Common.SharedObject
{
	public class FilmBaseFactory : IFilmBaseFactory
	{
		public IFilmBase Create(IFilmBase film)
		{
			return new FilmBase
			{
				Id = film.Id,
				Name = film.Name,
				Link = film.Link
			};
		}
	}

	[DataContract]
	[Serializable]
	public class FilmBase : Data, IFilmBase
	{
		[DataMember]
		public string Name { get; set; }
		[DataMember]
		public string Link { get; set; }

		public override string GetName()
		{
			// Only the "&amp;" entity is decoded, so "Tom &amp; Jerry" reads "Tom & Jerry". A null
			// or empty name gives the placeholder text.
			return !Name.IsNullOrEmpty() ? Name.Replace("&amp;", "&") : "[name not given]";
		}

		public override string GetLink()
		{
			return Link;
		}
	}
}

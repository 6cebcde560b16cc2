using System;
using System.Runtime.Serialization;
using Common.SharedObject.Cinemas;
using Evrifen.Service.Utilities;

namespace Common.SharedObject
{
	public class FilmBaseFactory : IFilmBaseFactory
	{
		public IFilmBase Create(IFilmBase input)
		{
			return new FilmBase
			{
				Id = input.Id,
				Name = input.Name,
				Link = input.Link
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
			return !Name.IsNullOrEmpty() ? Name.Replace("&amp;", "&") : "[name not given]";
		}

		public override string GetLink()
		{
			return Link;
		}
	}
}

/*
 * Evaluated film that also carries an image, built by copying an existing evaluated film.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
	[Serializable]
	[DataContract]
	public class EvaluatedFilmWithImage : EvaluatedItemFilm
	{
		public EvaluatedFilmWithImage(EvaluatedItemFilm parent) : base(parent)
		{
		}

		[DataMember]
		public string Image { get; set; }
	}
}

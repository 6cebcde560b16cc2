/*
 * Describes a photo and a subtype that lists the people shown in it, with a factory that stamps
 * new photos with a generated ObjectId string and the local time. Equality and hashing use Image
 * alone, so two photos with different Id or Link but the same Image count as the same key in sets
 * and dictionaries.
 */
using System;
using System.Runtime.Serialization;
using Evrifen.Service.Utilities;
using MongoDB.Bson;

namespace Common.SharedObject
{
	public class PhotoFactory : IPhotoFactory
	{
		public Photo CreatePhoto()
		{
			return new Photo
			{
				Id = ObjectId.GenerateNewId().ToString(),
				Date = DateTime.Now
			};
		}
	}

	[DataContract]
	[KnownType(typeof(PhotoWithPersons))]
	public class Photo : IEquatable<Photo>
	{
		public Photo()
		{
		}

		// copy constructor
		public Photo(Photo parent)
		{
			// The copy relies on the TransfertProperties helper, called on the parent with this
			// instance as its target. A null parent is not checked.
			parent.TransfertProperties(this);
		}

		[DataMember]
		public string Id { get; set; }
		[DataMember]
		public string Link { get; set; }
		[DataMember]
		public string Image { get; set; }
		[DataMember]
		public int Width { get; set; }
		[DataMember]
		public int Height { get; set; }
		[DataMember]
		public int Length { get; set; }

		[DataMember]
		public DateTime Date { get; set; }

		[DataMember]
		public int? ProfileScore { get; set; }

		[DataMember]
		public PhotoType Type { get; set; }

		public bool Equals(Photo other)
		{
			if (other == null)
				return false;

			if (ReferenceEquals(this, other))
				return true;

			// This two-argument call resolves to the static object.Equals, so two photos whose
			// Image is null compare equal. That matches GetHashCode returning 0 for both.
			return Equals(Image, other.Image);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as Photo);
		}

		public override int GetHashCode()
		{
			return Image?.GetHashCode() ?? 0;
		}
	}

	[DataContract]
	public class PhotoWithPersons : Photo
	{
		public PhotoWithPersons()
		{
			Init();
		}

		// copy constructor
		public PhotoWithPersons(Photo parent)
			: base(parent)
		{
			// Init runs after the base copy, so Persons always starts empty, even when the parent
			// is a PhotoWithPersons that already lists people.
			Init();
		}

		private void Init()
		{
			Persons = new System.Collections.Generic.List<string>();
		}

		[DataMember]
		public System.Collections.Generic.List<string> Persons { get; set; }
	}
}

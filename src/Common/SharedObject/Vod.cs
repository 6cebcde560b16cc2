/*
 * Holds a video-on-demand provider and link, plus a subtype that adds an image and is built by
 * copying a Vod's properties through reflection.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
	[DataContract]
	[Serializable]
	[KnownType(typeof(VodWithImage))]
	public class Vod
	{
		[DataMember]
		public string Provider { get; set; }

		[DataMember]
		public string Link { get; set; }
	}

	[DataContract]
	public class VodWithImage : Vod
	{
		public VodWithImage(Vod parent)
		{
			// Reads the properties of the parent's runtime type and sets the same-named ones here.
			// Provider and Link are always copied, and Image is copied only when the parent is
			// itself a VodWithImage.
			foreach (var property in parent.GetType().GetProperties())
			{
				var ownProperty = GetType().GetProperty(property.Name);
				ownProperty?.SetValue(this, property.GetValue(parent, null), null);
			}
		}

		[DataMember]
		public string Image { get; set; }
	}
}

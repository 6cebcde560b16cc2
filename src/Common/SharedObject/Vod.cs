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
			foreach (var info in parent.GetType().GetProperties())
			{
				var child = GetType().GetProperty(info.Name);
				child?.SetValue(this, info.GetValue(parent, null), null);
			}
		}

		[DataMember]
		public string Image { get; set; }
	}
}

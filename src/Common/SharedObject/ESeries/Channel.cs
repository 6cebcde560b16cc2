/*
 * Serializable data contract describing a channel by its name, link and logo, built on the shared
 * Data base.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.ESeries
{
	[Serializable]
	[DataContract]
	public class Channel : Data
	{
		[DataMember]
		public string Name { get; set; }
		[DataMember]
		public string Link { get; set; }
		[DataMember]
		public string Logo { get; set; }
	}
}

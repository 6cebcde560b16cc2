using System;
using System.Runtime.Serialization;
using Common.SharedObject.Cinemas;

namespace Common.SharedObject
{
	[Serializable]
	[DataContract]
	public class MovieWithUserGlobalNote : Cinema
	{
		/// <summary>The mean of the notes that a user gave to the movie.</summary>
		[DataMember]
		public double GlobalNote { get; set; }
	}
}

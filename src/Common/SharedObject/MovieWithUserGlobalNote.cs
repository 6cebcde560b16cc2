/*
 * Cinema extended with a GlobalNote value, which stays 0 unless set.
 */
using System;
using System.Runtime.Serialization;
using Common.SharedObject.Cinemas;

namespace Common.SharedObject
{
	[Serializable]
	[DataContract]
	public class MovieWithUserGlobalNote : Cinema
	{
		[DataMember]
		public double GlobalNote { get; set; }
	}
}

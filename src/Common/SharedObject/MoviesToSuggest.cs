/*
 * Holds a user's movie links to suggest, each flagged as suggested or not, with a creation date
 * and a compile flag. ToCompute reports that flag and LockCompile clears it, so after LockCompile
 * runs ToCompute returns false until ToCompile is set true again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
	[DataContract]
	public class MoviesToSuggest : Data, IMoviesToSuggest
	{
		public MoviesToSuggest()
		{
			// Items starts as an empty list rather than null.
			Items = new List<MoviesToSuggestItem>();
		}

		[DataMember]
		public List<MoviesToSuggestItem> Items { get; set; }
		[DataMember]
		public string UserId { get; set; }
		[DataMember]
		public DateTime CreationDate { get; set; }

		[DataMember]
		public bool ToCompile { get; set; }

		public bool ToCompute()
		{
			return ToCompile;
		}

		public void LockCompile()
		{
			ToCompile = false;
		}
	}

	[DataContract]
	public class MoviesToSuggestItem
	{
		[DataMember]
		public string Link { get; set; }
		[DataMember]
		public bool Suggested { get; set; }
	}
}

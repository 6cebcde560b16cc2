/*
 * Serializable activity payload for a comment on a whole series, carrying the comment, the series
 * and the commentator beside the parent response's fields.
 */
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;

namespace Common.Core.Activities.Models
{
	[DataContract]
	public class CommentOnSeriesResponse : ActivityResponse
	{
		public CommentOnSeriesResponse (ActivityResponse parent)
			: base (parent)
		{
			Type = ActivityModelType.CommentOnSeries;
		}

        [DataMember]
        public LocalComment Comment { get; set; }

        [DataMember]
        public Series Series { get; set; }

        [DataMember]
        public UserConversations Commentator { get; set; }
    }
}

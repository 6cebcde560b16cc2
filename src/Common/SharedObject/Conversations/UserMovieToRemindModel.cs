/*
 * A reminder about a liked movie, with its status, how it was set, and its creation and update
 * times.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [Serializable, DataContract]
    public class UserMovieToRemindModel
    {
        [DataMember]
        public MovieLiked Movie { get; set; }

        [DataMember]
        public UserMovieToRemindStatus Status { get; set; }

        [DataMember]
        public UserMovieToRemindSetterType Type { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public DateTime UpdateDate { get; set; }
    }
}

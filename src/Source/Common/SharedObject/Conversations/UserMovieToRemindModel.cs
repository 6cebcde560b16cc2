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

        /// <summary>
        /// When the user wants to be reminded.
        /// </summary>
        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public DateTime UpdateDate { get; set; }
    }
}

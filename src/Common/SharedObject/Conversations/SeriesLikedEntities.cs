/*
 * Serializable container of a user's liked series that starts with an empty list; the episode
 * finders descend from it into seasons and episodes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public class SeriesLikedEntities
    {
        public SeriesLikedEntities()
        {
            Elements = new List<SeriesLiked>();
        }

        [DataMember]
        public List<SeriesLiked> Elements { get; set; }
    }
}

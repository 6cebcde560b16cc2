/*
 * One entry in a film's status history: the pattern it moved to, stamped with the local time at
 * construction.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public class FilmLikedStatusHistoricalItem
    {
        public FilmLikedStatusHistoricalItem(string pattern)
        {
            Pattern = pattern;
            Date = DateTime.Now;
        }

        [DataMember]
        public string Pattern { get; set; }

        [DataMember]
        public DateTime Date { get; set; }
    }
}

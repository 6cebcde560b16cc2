/*
 * Groups liked-film ratings; IsNoted checks for an entry of General type, and GetGlobalNote
 * averages all degrees.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public class FilmLikedEvaluatePack
    {
        public FilmLikedEvaluatePack()
        {
            Elements = new List<FilmItemLiked>();
        }

        [DataMember]
        public List<FilmItemLiked> Elements { get; set; }

        [DataMember]
        public EvaluateElementType Type { get; set; }

        public bool IsNoted()
        {
            return Elements.Any(a => a.Type == EvaluateElementType.General);
        }

        public double GetGlobalNote()
        {
            // Example: degrees 3, 4 and 5 average 4. A null or empty list yields 0 instead of
            // dividing by zero.
            return Elements == null || !Elements.Any() ? 0 : Elements.Sum(a => a.Degree) / Elements.Count;
        }
    }
}

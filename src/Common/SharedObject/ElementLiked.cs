/*
 * Serializable record of one element a user liked: its identity, display name and image, the
 * pattern and degree given, and creation and update times.
 */
using System;
using System.Runtime.Serialization;
using Common.SharedObject.Conversations;

namespace Common.SharedObject
{
    [Serializable, DataContract]
    public class ElementLiked : IElementLiked
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int Degree { get; set; }

        [DataMember]
        public string Image { get; set; }

        [DataMember]
        public string Pattern { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public DateTime UpdatedDate { get; set; }

        /// <summary>
        /// Exact match only, so an element at degree 3 does not count for degree 2.
        /// </summary>
        public bool HasThisDegree(int degree)
        {
            return Degree == degree;
        }

        public string GetName()
        {
            return Name;
        }
    }
}

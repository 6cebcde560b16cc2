/*
 * Extends PersonBase with awards and a filmography, and scores the person from both through
 * GetPertinence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Common.SharedObject.Award;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Filmographies;
using Common.SharedObject.PersonBases;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.Persons
{
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    public class Person : PersonBase, IPertinence
    {
        /// <summary>
        /// Both lists start empty, yet deserialized data can still hold null lists; GetPertinence
        /// counts those as 0.
        /// </summary>
        public Person()
        {
            Awards = new List<AwardForPerson>();
            Filmography = new List<FilmographyItem>();
        }

        [DataMember]
        public List<AwardForPerson> Awards { get; set; }

        [DataMember]
        public List<FilmographyItem> Filmography { get; set; }

        [DataMember]
        public bool ToPropagePhoto { get; set; }

        /// <summary>
        /// Adds the pertinence of each non-null award to the number of children across all
        /// filmography items, skipping null items and null Children. For example, awards worth 3
        /// and 1 plus items with 2 and 5 children give 11.
        /// </summary>
        public int GetPertinence()
        {
            var awards = Awards?.Where(a => a != null).Sum(a => a.GetPertinence()) ?? 0;
            var works = Filmography?.Where(a => a?.Children != null).Sum(a => a.Children.Count) ?? 0;
            return awards + works;
        }
    }
}

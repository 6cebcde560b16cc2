/*
 * Models a series as a Film that adds creators, seasons, channels, a status and a format, and
 * gathers the people credited on the series, its seasons and their episodes. The constructor
 * starts every list added here empty, so a new instance can be enumerated at once. The participant
 * methods still cope with Seasons being set to null later. Series sort by Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Common.SharedObject.PersonBases;
using MoreLinq;

namespace Common.SharedObject.ESeries
{
    [Serializable]
    [DataContract]
    [MongoDB.Bson.Serialization.Attributes.BsonIgnoreExtraElements]
    public class Series : Film, IComparable
    {
        public Series()
        {
            Creators = new List<Creator>();
            Seasons = new List<Season>();
            Channels = new List<Channel>();
            Photos = new List<PhotoWithPersons>();
        }

        [DataMember]
        public int? ProductionYear { get; set; }

        [DataMember]
        public List<Creator> Creators { get; set; }

        [DataMember]
        public FilmStatus Status { get; set; }

        [DataMember]
        public string Format { get; set; }

        [DataMember]
        public List<Season> Seasons { get; set; }

        [DataMember]
        public List<Channel> Channels { get; set; }

        public override List<PersonBase> GetAllParticipants()
        {
            var result = base.GetAllParticipants();

            // Season-level people are first reduced to one per Id among themselves. Union then
            // also drops entries that PersonBase's own equality treats as equal to people already
            // collected.
            var seasonsPersons = Seasons?.SelectMany(a => a.GetAllParticipants()).DistinctBy(a => a.Id).ToList() ?? new List<PersonBase>();

            result = result.Union(seasonsPersons).ToList();

            // Episodes are flattened across all seasons before the Id check, so someone credited
            // in two episodes of different seasons is kept once.
            var episodesPersons = Seasons?.SelectMany(a => a.Episodes).SelectMany(b => b.GetAllParticipants()).DistinctBy(a => a.Id).ToList() ?? new List<PersonBase>();

            result = result.Union(episodesPersons).ToList();

            return result.ToList();
        }

        /// <summary>
        /// Gathers the same three levels as GetAllParticipants but skips the per-level Id
        /// filtering. Union still removes entries equal under PersonBase's default equality, so
        /// only people that share an Id but differ under that equality appear more than once.
        /// </summary>
        public List<PersonBase> GetAllParticipantsWithDuplicates()
        {
            var result = base.GetAllParticipants();

            var seasonsPersons = Seasons?.SelectMany(a => a.GetAllParticipants()).ToList() ?? new List<PersonBase>();

            result = result.Union(seasonsPersons).ToList();

            var episodesPersons = Seasons?.SelectMany(a => a.Episodes).SelectMany(b => b.GetAllParticipants()).ToList() ?? new List<PersonBase>();

            result = result.Union(episodesPersons).ToList();

            return result.ToList();
        }

        /// <summary>
        /// A null argument sorts this series after it (returns 1), and a non-Series argument
        /// throws. Otherwise the order is ordinal by Name, so "Zorro" comes before "alpha" because
        /// uppercase letters have lower code points.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            var series = obj as Series;

            if (series == null)
            {
                throw new Exception($"Exception occur when object try cast to {GetType()}.");
            }

            return string.Compare(Name, series.Name, StringComparison.Ordinal);
        }
    }
}

/*
 * Defines the serializable data shape of one series season, holding its episodes, media, credited
 * people, DVD and VOD entries, critics, comments and likes, plus Note and Notants values. The
 * constructor creates empty lists for every collection except Writers, which stays null until
 * assigned. GetAllParticipants merges people into one list, and ToString gives a short
 * name-and-count label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Common.SharedObject.Cinemas;
using Common.SharedObject.PersonBases;
using Common.Updaters.Notes;

namespace Common.SharedObject.ESeries
{
    [Serializable]
    [DataContract]
    public class Season : IScriptedMedia, IFilmCriticable, IFilmBase, ICommentables, ILikeables
    {
        public Season()
        {
            Episodes = new List<Episode>();
            Videos = new List<Video>();
            Photos = new List<PhotoWithPersons>();
            Actors = new List<Actor>();
            Directors = new List<Director>();
            Producers = new List<Producer>();
            Dvds = new List<Dvd>();
            Vods = new List<Vod>();
            Critics = new List<EvaluatedItem>();
            Comments = new List<LocalComment>();
            Likes = new List<Like>();
        }

        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Photo { get; set; }

        [DataMember]
        public FilmStatus Status { get; set; }

        [DataMember]
        public double Note { get; set; }

        [DataMember]
        public long Notants { get; set; }

        [DataMember]
        public int ProductionYear { get; set; }

        [DataMember]
        public DateTime ProductionDate { get; set; }

        [DataMember]
        public List<Episode> Episodes { get; set; }

        [DataMember]
        public int Position { get; set; }

        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public List<Video> Videos { get; set; }

        [DataMember]
        public List<PhotoWithPersons> Photos { get; set; }

        [DataMember]
        public List<Actor> Actors { get; set; }

        [DataMember]
        public List<Director> Directors { get; set; }

        [DataMember]
        public List<Producer> Producers { get; set; }

        [DataMember]
        public List<Writer> Writers { get; set; }

        [DataMember]
        public List<Dvd> Dvds { get; set; }

        [DataMember]
        public List<Vod> Vods { get; set; }

        [DataMember]
        public List<EvaluatedItem> Critics { get; set; }

        [DataMember]
        public List<LocalComment> Comments { get; set; }

        [DataMember]
        public List<Like> Likes { get; set; }

        /// <summary>
        /// Same merge as Episode: actors, then producers, then directors, with null or empty lists
        /// skipped. Writers are left out.
        /// </summary>
        public List<PersonBase> GetAllParticipants()
        {
            var result = new List<PersonBase>();

            if (Actors != null && Actors.Any())
            {
                result.AddRange(Actors);
            }

            if (Producers != null && Producers.Any())
            {
                result.AddRange(Producers);
            }

            if (Directors != null && Directors.Any())
            {
                result.AddRange(Directors);
            }

            return result;
        }

        /// <summary>
        /// For Name "S1" with 8 episodes this gives "S1 - 8 episodes". If Episodes has been set to
        /// null, it throws NullReferenceException.
        /// </summary>
        public override string ToString()
        {
            return $"{Name} - {Episodes.Count} episodes";
        }
    }
}

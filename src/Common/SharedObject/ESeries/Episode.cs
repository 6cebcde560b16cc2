/*
 * Defines the serializable data shape of one series episode, with its descriptive fields, credited
 * people, photos, critics, comments and likes, plus a subtype that adds a per-user global note.
 * The constructor fills the collections so most of them start empty rather than null.
 * GetAllParticipants merges the actors, producers and directors into one list of PersonBase.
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
    [KnownType(typeof(EpisodeWithUserGlobalNote))]
    public class Episode : IFilmBase, ICommentables, ILikeables, IFilmFullCriticable, IFilmCriticable, IFilmEvaluatable
    {
        public Episode()
        {
            // Producers is not assigned here, so it stays null until set; GetAllParticipants copes
            // with that through its null checks.
            Photos = new List<PhotoWithPersons>();
            Directors = new List<Director>();
            Writers = new List<Writer>();
            Actors = new List<Actor>();
            Critics = new List<EvaluatedItem>();
            Likes = new List<Like>();
            Comments = new List<LocalComment>();
            Categories = new List<CategoryBase>();
            LocalCritics = new EvaluatePack();
        }

        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Synopsis { get; set; }

        [DataMember]
        public int Position { get; set; }

        [DataMember]
        public DateTime ProductionDate { get; set; }

        [DataMember]
        public List<CategoryBase> Categories { get; set; }

        [DataMember]
        public DateTime BroadcastDate { get; set; }

        [DataMember]
        public int Duration { get; set; }

        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public List<PhotoWithPersons> Photos { get; set; }

        [DataMember]
        public List<Director> Directors { get; set; }

        [DataMember]
        public List<Writer> Writers { get; set; }

        [DataMember]
        public List<Producer> Producers { get; set; }

        [DataMember]
        public DateTime? CreationDate { get; set; }

        [DataMember]
        public List<Actor> Actors { get; set; }

        [DataMember]
        public List<EvaluatedItem> Critics { get; set; }

        [DataMember]
        public List<LocalComment> Comments { get; set; }

        [DataMember]
        public List<Like> Likes { get; set; }

        [DataMember]
        public EvaluatePack LocalCritics { get; set; }

        /// <summary>
        /// Adds actors, then producers, then directors, in that order, and skips any list that is
        /// null or empty. Writers are not included. With 3 actors, null Producers and 1 director,
        /// the result has 4 entries.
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
    }

    /// <summary>
    /// Carries the note computed for one user; EpisodeWithGlobalNoteBuilder fills it.
    /// </summary>
    [DataContract]
    public class EpisodeWithUserGlobalNote : Episode
    {
        [DataMember]
        public double GlobalNote { get; set; }
    }
}

/*
 * A liked season record: the season film, its liked episodes and its critic entries, with both
 * lists empty after construction.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.Updaters.Notes;

namespace Common.SharedObject.Conversations
{
    [Serializable]
    [DataContract]
    public class SeasonLiked : ElementBaseLiked, IUserFilmCriticable
    {
        public SeasonLiked()
        {
            EpisodeLikeds = new List<EpisodeLiked>();
            Critics = new List<ElementBaseLiked>();
        }

        [DataMember]
        public FilmBase Season { get; set; }

        [DataMember]
        public List<EpisodeLiked> EpisodeLikeds { get; set; }

        [DataMember]
        public List<ElementBaseLiked> Critics { get; set; }
    }
}

/*
 * A liked series record: the series film, its liked seasons and its critic entries, with both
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
    public class SeriesLiked : ElementBaseLiked, IUserFilmCriticable
    {
        public SeriesLiked()
        {
            SeasonLikeds = new List<SeasonLiked>();
            Critics = new List<ElementBaseLiked>();
        }

        [DataMember]
        public FilmBase Series { get; set; }

        [DataMember]
        public List<SeasonLiked> SeasonLikeds { get; set; }

        [DataMember]
        public List<ElementBaseLiked> Critics { get; set; }
    }
}

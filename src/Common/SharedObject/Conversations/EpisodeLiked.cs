/*
 * A liked episode record: the episode film, role likes, a local evaluation pack and critic
 * entries, each initialized empty by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.Updaters.Notes;

namespace Common.SharedObject.Conversations
{
    [Serializable]
    [DataContract]
    public class EpisodeLiked : ElementBaseLiked, IFilmNotable, IUserFilmCriticable
    {
        public EpisodeLiked()
        {
            Roles = new List<RoleLiked>();
            LocalCritics = new FilmLikedEvaluatePack();
            Critics = new List<ElementBaseLiked>();
        }

        [DataMember]
        public FilmBase Episode { get; set; }

        [DataMember]
        public List<RoleLiked> Roles { get; set; }

        [DataMember]
        public FilmLikedEvaluatePack LocalCritics { get; set; }

        [DataMember]
        public List<ElementBaseLiked> Critics { get; set; }
    }
}

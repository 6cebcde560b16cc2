/*
 * A user's liked-movie record: the film reference, role likes, local evaluations, critics and a
 * status history. The accessors tolerate missing data by returning null or an empty list instead
 * of throwing. The explicit IMovieLinkable.Movie property exposes the same FilmBase through the
 * interface type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Common.SharedObject.Cinemas;
using Common.Updaters.Notes;

namespace Common.SharedObject.Conversations
{
    [Serializable]
    [DataContract]
    public class MovieLiked : ElementBaseLiked, IMovieLinkable, IFilmNotable, IUserFilmCriticable
    {
        public MovieLiked()
        {
            Roles = new List<RoleLiked>();
            LocalCritics = new FilmLikedEvaluatePack();
            Critics = new List<ElementBaseLiked>();
            StatusHistoricalItems = new List<FilmLikedStatusHistoricalItem>();
        }

        [DataMember]
        public FilmBase Movie { get; set; }

        [DataMember]
        public List<RoleLiked> Roles { get; set; }

        [DataMember]
        public FilmLikedEvaluatePack LocalCritics { get; set; }

        [DataMember]
        public List<ElementBaseLiked> Critics { get; set; }

        [DataMember]
        public List<FilmLikedStatusHistoricalItem> StatusHistoricalItems { get; set; }

        IFilmBase IMovieLinkable.Movie
        {
            get { return Movie; }
        }

        public string GetLink()
        {
            return Movie?.Link;
        }

        public string GetId()
        {
            return Movie?.Id;
        }

        public List<RoleLiked> GetRoles()
        {
            // When Roles is null, the fresh list is not stored, so anything added to it is lost.
            return Roles ?? new List<RoleLiked>();
        }

        public bool HasLocalNote()
        {
            // True only when the pack exists and holds at least one element.
            return LocalCritics?.Elements != null && LocalCritics.Elements.Any();
        }
    }
}

/*
 * A filmography entry enriched with the full cinema, a role entity and a role position. The
 * copying constructor carries over only Film and Note, so the enriched fields must be set
 * afterwards.
 */
using System;
using System.Runtime.Serialization;
using Common.SharedObject.Cinemas;
using Common.SharedObject.PersonBases;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.Filmographies
{
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    public class FilmographyFullItemChild : FilmographyItemChild
    {
        public FilmographyFullItemChild()
        {
        }

        /// <summary>
        /// A null parent throws. FullFilm, RoleEntity and RolePosition keep their defaults (null,
        /// null and 0).
        /// </summary>
        public FilmographyFullItemChild(FilmographyItemChild parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException(nameof(parent));
            }

            Film = parent.Film;
            Note = parent.Note;
        }

        [DataMember]
        public Cinema FullFilm { get; set; }

        [DataMember]
        public RoleEntity RoleEntity { get; set; }

        [DataMember]
        public int RolePosition { get; set; }
    }
}

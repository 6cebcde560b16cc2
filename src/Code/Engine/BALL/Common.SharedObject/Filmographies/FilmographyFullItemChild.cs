using System;
using System.Runtime.Serialization;
using Common.SharedObject.Cinemas;
using Common.SharedObject.PersonBases;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.Filmographies
{
    /// <summary>A filmography entry completed with the movie it refers to and the role the person plays in it.</summary>
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    public class FilmographyFullItemChild : FilmographyItemChild
    {
        public FilmographyFullItemChild()
        {
        }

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

        /// <summary>The index of the person in the movie's cast, -1 when not an actor of it.</summary>
        [DataMember]
        public int RolePosition { get; set; }
    }
}

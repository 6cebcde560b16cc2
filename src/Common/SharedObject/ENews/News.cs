/*
 * A news article document with its text, source link, images and provider, plus the films and
 * persons it references and its comments and likes. The constructor sets every list to empty. The
 * KnownType attribute lets data contracts carry a UserNews wherever a News is declared. GetName
 * and GetLink are overridden to return the title and the link.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject.PersonBases;
using Common.Updaters.Notes;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.ENews
{
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    [KnownType(typeof(UserNews))]
    public class News : Data, ICommentables, ILikeables
    {
        public News()
        {
            Images = new List<string>();
            Movies = new List<FilmBase>();
            Persons = new List<PersonBase>();
            Comments = new List<LocalComment>();
            Likes = new List<Like>();
        }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string Content { get; set; }

        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public List<string> Images { get; set; }

        [DataMember]
        public NewsProviderType Provider { get; set; }

        [DataMember]
        public List<FilmBase> Movies { get; set; }

        [DataMember]
        public List<PersonBase> Persons { get; set; }

        [DataMember]
        public List<LocalComment> Comments { get; set; }

        [DataMember]
        public List<Like> Likes { get; set; }

        public override string GetName()
        {
            return Title;
        }

        public override string GetLink()
        {
            return Link;
        }
    }
}

/*
 * Groups film entries under one FilmographyType. The constructor starts Children empty, but
 * data-contract deserialization skips constructors, so Person.GetPertinence still checks Children
 * for null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.Filmographies
{
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    public class FilmographyItem
    {
        public FilmographyItem()
        {
            Children = new List<FilmographyItemChild>();
        }

        [DataMember]
        public FilmographyType Type { get; set; }

        [DataMember]
        public List<FilmographyItemChild> Children { get; set; }
    }
}

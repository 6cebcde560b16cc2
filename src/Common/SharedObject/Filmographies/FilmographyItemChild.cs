/*
 * Pairs a FilmBase with a double Note. The known-type attributes let a FilmographyFullItemChild in
 * a Children list round-trip as that subtype through both MongoDB and data contracts.
 */
using System;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.Filmographies
{
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    [BsonKnownTypes(typeof(FilmographyFullItemChild))]
    [KnownType(typeof(FilmographyFullItemChild))]
    public class FilmographyItemChild
    {
        [DataMember]
        public FilmBase Film { get; set; }

        [DataMember]
        public double Note { get; set; }
    }
}

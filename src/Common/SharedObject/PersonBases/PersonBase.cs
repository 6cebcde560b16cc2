/*
 * Holds the name, link and photo that every person kind shares, and returns them through the Data
 * overrides and GetImage. Both known-type lists name Person and every subtype shown, so a stored
 * or transmitted PersonBase reference comes back as its concrete class. A new subtype therefore
 * has to be added to both lists. BsonIgnoreExtraElements lets documents that hold fields this
 * class does not map still load.
 */
using System;
using System.Runtime.Serialization;
using Common.SharedObject.Persons;
using Common.SharedObject.PersonBases.TechnicianMembers;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.PersonBases
{
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    [BsonKnownTypes(typeof(Person), typeof(ActorBase), typeof(Actor), typeof(Director), typeof(Producer), typeof(Writer), typeof(Creator),
        typeof(ArtisticDirector), typeof(ArtisticSupervisor), typeof(CastingDirector), typeof(ChiefEditor),
        typeof(PhotographicDirector), typeof(ProductionDesigner), typeof(Wardrobe))]
    [KnownType(typeof(Person))]
    [KnownType(typeof(ActorBase))]
    [KnownType(typeof(Actor))]
    [KnownType(typeof(Director))]
    [KnownType(typeof(Producer))]
    [KnownType(typeof(Writer))]
    [KnownType(typeof(Creator))]
    [KnownType(typeof(ArtisticDirector))]
    [KnownType(typeof(ArtisticSupervisor))]
    [KnownType(typeof(CastingDirector))]
    [KnownType(typeof(ChiefEditor))]
    [KnownType(typeof(PhotographicDirector))]
    [KnownType(typeof(ProductionDesigner))]
    [KnownType(typeof(Wardrobe))]
    public class PersonBase : Data, ILevelItemSearchable
    {
        [DataMember]
        public string FullName { get; set; }

        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public string Photo { get; set; }

        /// <summary>
        /// Travels in data contracts but is never written to MongoDB because of BsonIgnore, so it
        /// reads back from the database as 0.
        /// </summary>
        [DataMember]
        [BsonIgnore]
        public int SearchPertinence { get; set; }

        public override string GetName()
        {
            return FullName;
        }

        public override string GetLink()
        {
            return Link;
        }

        public string GetImage()
        {
            return Photo;
        }

        public void SetsearchPertinence(int value)
        {
            SearchPertinence = value;
        }
    }
}

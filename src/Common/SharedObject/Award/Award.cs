/*
 * Serializable base for awards that carries a name, edition number and year, and leaves each
 * subclass to compute the pertinence score used to rank it.
 */
using System.Runtime.Serialization;
using Common.SharedObject.Cinemas;

namespace Common.SharedObject.Award
{
    /// <summary>
    /// The KnownType list lets the data contract serializer accept the concrete subclasses wherever
    /// an Award is declared.
    /// </summary>
    [DataContract]
    [KnownType(typeof(AwardForPerson))]
    [KnownType(typeof(AwardForFilm))]
    [KnownType(typeof(AwardForFilmWithImage))]
    [KnownType(typeof(AwardForPersonWithImage))]
    public abstract class Award : Data, IAward, IPertinence
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int EditionNumber { get; set; }

        [DataMember]
        public int Year { get; set; }

        public abstract int GetPertinence();
    }
}

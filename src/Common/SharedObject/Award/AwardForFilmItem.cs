/*
 * One award entry for a film, holding its status, value, optional film reference and persons; its
 * ToString text feeds AwardForFilm's key.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Award
{
    [DataContract]
    public class AwardForFilmItem
    {
        public AwardForFilmItem()
        {
            Persons = new List<PersonBase>();
        }

        [DataMember]
        public List<PersonBase> Persons { get; set; }

        [DataMember]
        public PersonBase Film { get; set; }

        [DataMember]
        public AwardType Status { get; set; }

        [DataMember]
        public string Value { get; set; }

        public override string ToString()
        {
            // Without a film this gives "Status-Value"; with one, the film's Link is prefixed, as
            // in "link-Status-Value".
            return Film == null ? Status + "-" + Value : Film.Link + "-" + Status + "-" + Value;
        }
    }
}

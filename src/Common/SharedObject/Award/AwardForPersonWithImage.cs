/*
 * Person award with an image; the constructor copies the given award's data through
 * Utility.TransfertProperties and leaves Image unset.
 */
using System.Runtime.Serialization;
using Evrifen.Service.Utilities;

namespace Common.SharedObject.Award
{
    [DataContract]
    public class AwardForPersonWithImage : AwardForPerson
    {
        public AwardForPersonWithImage(AwardForPerson parent)
        {
            Utility.TransfertProperties(parent, this);
        }

        [DataMember]
        public string Image { get; set; }
    }
}

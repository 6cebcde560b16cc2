/*
 * Person award holding AwardItem entries; its pertinence follows the same formula as film awards:
 * classification rank times 100 plus item count.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.Containers;
using Unity;

namespace Common.SharedObject.Award
{
    [Serializable, DataContract, KnownType(typeof(AwardForPersonWithImage))]
    public class AwardForPerson : Award
    {
        public AwardForPerson()
        {
            Items = new List<AwardItem>();
        }

        [DataMember]
        public List<AwardItem> Items { get; set; }

        public override string ToString()
        {
            return Name + " - " + EditionNumber + " - " + Year;
        }

        public override int GetPertinence()
        {
            // Example: a name containing "césars" with 2 items scores 1*100+2 = 102; an unranked
            // name scores only its item count.
            return UnityContainerCommon.GetContainer().Resolve<IAwardClassification>().GetClassification(Name) * 100 + Items.Count;
        }
    }
}

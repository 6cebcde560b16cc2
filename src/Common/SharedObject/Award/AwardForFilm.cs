/*
 * A film award made of per-film items. Its pertinence combines the resolved classification rank
 * with the item count, and its key is built from the item strings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Common.Containers;
using Unity;

namespace Common.SharedObject.Award
{
    [DataContract, KnownType(typeof(AwardForFilmWithImage))]
    public class AwardForFilm : Award
    {
        public AwardForFilm()
        {
            Items = new List<AwardForFilmItem>();
        }

        [DataMember]
        public List<AwardForFilmItem> Items { get; set; }

        public override int GetPertinence()
        {
            // Example: "Oscars" with 3 items gives 4*100+3 = 403. While item counts stay under
            // 100, rank decides the order. This needs IAwardClassification registered in the
            // container.
            return UnityContainerCommon.GetContainer().Resolve<IAwardClassification>().GetClassification(Name) * 100 + Items.Count;
        }

        public override string ToString()
        {
            return Name + " - " + EditionNumber + " - " + Year;
        }

        public string GetKey()
        {
            // Item strings are joined with "_"; a null or empty list falls back to "Name - Edition
            // - Year".
            return Items != null && Items.Any() ? Items.Select(a => a.ToString()).Aggregate((a, b) => a + "_" + b) : ToString();
        }
    }
}

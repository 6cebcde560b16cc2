/*
 * Maps award names to a rank, 4 down to 1, by lowercase substring match, so "Oscars 2020" ranks 4.
 */
using System.Collections.Generic;
using System.Linq;

namespace Common.SharedObject.Award
{
    public class AwardClassification : Dictionary<string, int>, IAwardClassification
    {
        public AwardClassification()
        {
            Add("oscars", 4);
            Add("golden globes", 3);
            Add("cannes", 2);
            Add("césars", 1);
        }

        public int GetClassification(string name)
        {
            // A name that contains no key returns the int default of 0; a null name throws when
            // ToLower is called.
            return this.Where(keyValuePair => name.ToLower().Contains(keyValuePair.Key)).Select(keyValuePair => keyValuePair.Value).FirstOrDefault();
        }
    }
}

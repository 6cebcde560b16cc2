/*
 * Category summary that adds an element count; ToString renders it as "Name - Count", for example
 * "Drama - 12".
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Category
{
    [Serializable, DataContract]
    public class CategoryResum : CategoryBase, IEquatable<CategoryBase>
    {
        [DataMember]
        public long ElementsNumber { get; set; }

        public override string ToString()
        {
            return $"{Name} - {ElementsNumber}";
        }
    }
}

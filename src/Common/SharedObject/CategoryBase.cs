/*
 * Serializable named category whose equality compares names ignoring case, so "Drama" equals
 * "drama".
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [Serializable]
    [DataContract]
    public class CategoryBase : IEquatable<CategoryBase>
    {
        [DataMember]
        public string Name { get; set; }

        public bool Equals(CategoryBase other)
        {
            return other != null && string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);
        }
    }
}

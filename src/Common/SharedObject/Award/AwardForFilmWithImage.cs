/*
 * Film award with an image, built from an existing film award whose public properties are copied
 * across by reflection.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Award
{
    [DataContract]
    public class AwardForFilmWithImage : AwardForFilm
    {
        public AwardForFilmWithImage(AwardForFilm parent)
        {
            // Each property of the parent's runtime type is looked up by name on this type and
            // copied if found. Reference values such as Items are shared, not cloned.
            foreach (var property in parent.GetType().GetProperties())
            {
                var propertyInfo = GetType().GetProperty(property.Name);
                propertyInfo?.SetValue(this, property.GetValue(parent, null), null);
            }
        }

        [DataMember]
        public string Image { get; set; }
    }
}

/*
 * Root object of a deserialized image catalogue; ToString reports the entry count, which is zero
 * when Images is null.
 */
using Common.Core.Note;

namespace Common.Core.Images.Collections
{
    public class ImagesCollectionModel : ICollectionModel
    {
        public ImageElement[] Images { get; set; }

        public override string ToString()
        {
            var length = Images?.Length ?? 0;
            return $"images : {length}";
        }
    }
}

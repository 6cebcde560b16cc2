/*
 * Holds an image's match name and the relative path that loaders append to their directory.
 */
namespace Common.Core.Images.Collections
{
    public class ImageItem
    {
        public string Name { get; set; }
        public string Path { get; set; }

        public override string ToString()
        {
            return $"Name : {Name} - Path : {Path}";
        }
    }
}

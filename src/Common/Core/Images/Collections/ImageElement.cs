/*
 * Wraps one ImageItem for the catalogue array, and prints it or an empty string.
 */
namespace Common.Core.Images.Collections
{
    public class ImageElement
    {
        public ImageItem Image { get; set; }

        public override string ToString()
        {
            return Image?.ToString() ?? string.Empty;
        }
    }
}

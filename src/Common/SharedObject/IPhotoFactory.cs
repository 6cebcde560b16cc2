/*
 * Creates a Photo through a parameterless CreatePhoto.
 */
namespace Common.SharedObject
{
    public interface IPhotoFactory
    {
        Photo CreatePhoto();
    }
}

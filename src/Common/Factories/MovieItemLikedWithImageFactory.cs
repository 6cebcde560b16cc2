/*
 * Copies a liked film item into a version that carries an image. The image is looked up by the
 * item's Type name in the category collection loader, resolved once per factory with the
 * categories file path given as its pathFile argument.
 */
using System;
using Common.Containers;
using Common.Core.Note;
using Common.Resources;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Factories
{
    public class MovieItemLikedWithImageFactory : IItemLikedWithImageFactory
    {
        private readonly ICollectionLoader _collectionLoader;

        public MovieItemLikedWithImageFactory()
        {
            _collectionLoader = UnityContainerCommon.GetContainer()
                .Resolve<ICollectionLoader>(CollectionLoaderType.Category.ToString(), new ParameterOverride("pathFile", FilesResources.Categories));
        }

        public FilmItemLikedWithImage Create(FilmItemLiked model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            // The enum name is the lookup key; the model itself goes to the constructor of the new
            // object.
            return new FilmItemLikedWithImage(model) { Image = _collectionLoader.GetImage(model.Type.ToString()) };
        }
    }
}

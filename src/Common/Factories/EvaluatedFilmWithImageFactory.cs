/*
 * Copies an evaluated film item into a version that carries an image. The image is looked up by
 * the item's Type name in a collection loader, resolved once per factory under the Category
 * registration with the categories file path given as its pathFile argument.
 */
using System;
using Common.Containers;
using Common.Core.Note;
using Common.Resources;
using Common.SharedObject;
using Unity;

namespace Common.Factories
{
    public class EvaluatedFilmWithImageFactory : IEvaluatedFilmWithImageFactory
    {
        private readonly ICollectionLoader _collectionLoader;

        public EvaluatedFilmWithImageFactory()
        {
            _collectionLoader = UnityContainerCommon.GetContainer()
                .Resolve<ICollectionLoader>(CollectionLoaderType.Category.ToString(), new ParameterOverride("pathFile", FilesResources.Categories));
        }

        public EvaluatedFilmWithImage Create(EvaluatedItemFilm element)
        {
            if (element == null)
                throw new ArgumentNullException("element");

            // The key is the enum value's name, so a Type of X looks up the image stored under
            // "X".
            return new EvaluatedFilmWithImage(element) { Image = _collectionLoader.GetImage(element.Type.ToString()) };
        }
    }
}

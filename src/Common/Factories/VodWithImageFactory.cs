/*
 * Copies a video-on-demand entry into a version that carries an image, looked up by provider name.
 * The collection loader is resolved once per factory under the Vod registration with the vods file
 * path given as its pathFile argument.
 */
using System;
using Common.Containers;
using Common.Core.Note;
using Common.Resources;
using Common.SharedObject;
using Unity;

namespace Common.Factories
{
    public class VodWithImageFactory : IVodWithImageFactory
    {
        private readonly ICollectionLoader _collectionLoader;

        public VodWithImageFactory()
        {
            _collectionLoader = UnityContainerCommon.GetContainer()
                .Resolve<ICollectionLoader>(CollectionLoaderType.Vod.ToString(), new ParameterOverride("pathFile", FilesResources.Vods));
        }

        public VodWithImage Create(Vod vod)
        {
            if (vod == null)
                throw new ArgumentNullException("vod");

            // A null Provider is passed to the loader as an empty string rather than null.
            return new VodWithImage(vod) { Image = _collectionLoader.GetImage(vod.Provider ?? string.Empty) };
        }
    }
}

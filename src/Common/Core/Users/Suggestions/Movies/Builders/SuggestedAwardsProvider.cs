/*
 * Turns film awards into awards with an image. Null awards and awards without a name are dropped,
 * and each remaining name is trimmed for output. The image comes from a collection loader that the
 * constructor resolves once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Note;
using Common.Resources;
using Common.SharedObject.Award;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public class SuggestedAwardsProvider : ISuggestedAwardsProvider
    {
        private readonly ICollectionLoader _collectionLoader;

        public SuggestedAwardsProvider()
        {
            // The loader is resolved by the named registration Award. ParameterOverride feeds
            // FilesResources.Awards into a constructor parameter that must be named exactly
            // "pathFile" for the override to apply.
            _collectionLoader = UnityContainerCommon.GetContainer().Resolve<ICollectionLoader>(CollectionLoaderType.Award.ToString(),
                new ParameterOverride("pathFile", FilesResources.Awards));
        }

        public List<AwardForFilmWithImage> GetAwards(IEnumerable<AwardForFilm> awards)
        {
            if (awards == null)
                throw new ArgumentNullException("awards");

            return awards.Where(a => a != null && !a.Name.IsNullOrEmpty())
                .Select(award => new AwardForFilmWithImage(award)
                {
                    Name = award.Name.Trim(),
                    Image = _collectionLoader.GetImage(award.Name)
                })
                .ToList();
        }
    }
}

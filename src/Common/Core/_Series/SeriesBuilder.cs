/*
 * Loads a series by id and prepares its awards for display. Awards with no name are dropped, and
 * each remaining award is wrapped with an image from the award catalogue. Duplicates by trimmed
 * name are then removed, and the list is sorted by pertinence, highest first. The catalogue loader
 * is resolved by name from the Unity container with the Awards file path, so the catalogue is read
 * when the builder is constructed.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core.Images.Collections;
using Common.Core.Note;
using Common.Exceptions;
using Common.Resources;
using Common.SharedObject.Award;
using Common.SharedObject.ESeries;
using Evrifen.Service.Utilities;
using MoreLinq;
using Unity;

namespace Common.Core._Series
{
    public class SeriesBuilder : ISeriesBuilder
    {
        private readonly Providers._Series.ISeriesProvider _seriesProvider;
        private readonly ICollectionLoader _collectionLoader;

        public SeriesBuilder()
        {
            var container = UnityContainerCommon.GetContainer();
            _seriesProvider = container.Resolve<Providers._Series.ISeriesProvider>();
            _collectionLoader = container.Resolve<ICollectionLoader>(CollectionLoaderType.Award.ToString(), new ParameterOverride("pathFile", FilesResources.Awards));
        }

        public Series Build(string seriesId)
        {
            if (Utility.IsNullOrEmpty(seriesId))
            {
                throw new ArgumentNullException(nameof(seriesId));
            }

            var foundSeries = _seriesProvider.GetSeriesId(seriesId);
            if (foundSeries == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }
            // The Cast lets wrapped awards replace the series' AwardForFilm list. Awards with no
            // catalogue match get the default image.
            var prepared = foundSeries.Awards.Where(a => !Utility.IsNullOrEmpty(a.Name))
                .Select(awardForFilm => new AwardForFilmWithImage(awardForFilm) { Image = _collectionLoader.GetImage(awardForFilm.Name) }).Cast<AwardForFilm>().ToList();

            // DistinctBy keeps the first award for each trimmed name, so "Best Actor" and "Best
            // Actor " collapse to one. Names are then trimmed in place after sorting.
            foundSeries.Awards = prepared.DistinctBy(a => a.Name.Trim()).OrderByDescending(a => a.GetPertinence()).Select(a =>
            {
                a.Name = a.Name.Trim();
                return a;
            }).ToList();

            return foundSeries;
        }
    }
}

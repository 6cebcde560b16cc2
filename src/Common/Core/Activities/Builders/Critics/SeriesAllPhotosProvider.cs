/*
 * Collects the photos tied to a series: series photos, then season photos, then episode photos.
 * Each null list is treated as empty, repeats are removed, and a null series gives an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using Common.SharedObject.ESeries;

namespace Common.Core.Activities.Builders.Critics
{
    public class SeriesAllPhotosProvider : ISeriesAllPhotosProvider
    {
        public List<PhotoWithPersons> GetPhotos(Series series)
        {
            if (series == null)
            {
                return new List<PhotoWithPersons>();
            }
            
            var photosInSeasons = series.Seasons?.SelectMany(a => a.Episodes ?? new List<Episode>())?.SelectMany(a => a.Photos ?? new List<PhotoWithPersons>()) ?? new List<PhotoWithPersons>();
            var userPhotos = series.Photos ?? new List<PhotoWithPersons>();
            var photosOfSeasons = series.Seasons?.SelectMany(a => a.Photos ?? new List<PhotoWithPersons>()) ?? new List<PhotoWithPersons>();

            // The Union order sets the result order, so series [A], seasons [B] and episodes [A,C]
            // give [A,B,C].
            return userPhotos.Union(photosOfSeasons).Union(photosInSeasons).ToList();
        }
    }
}

/*
 * Collects the photos tied to a season: the season's own photos followed by those of its episodes,
 * with repeats removed and a null season giving an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using Common.SharedObject.ESeries;

namespace Common.Core.Activities.Builders.Critics
{
    public class SeasonAllPhotosProvider : ISeasonAllPhotosProvider
    {
        public List<PhotoWithPersons> GetPhotos(Season season)
        {
            if (season == null)
            {
                return new List<PhotoWithPersons>();
            }

            var photosInEpisodes = season.Episodes?.SelectMany(a => a.Photos) ?? new List<PhotoWithPersons>(); 
            var userPhotos = season.Photos ?? new List<PhotoWithPersons>();

            // Union keeps first-seen order and drops repeats by default equality, so season [A,B]
            // and episodes [B,C] give [A,B,C].
            return userPhotos.Union(photosInEpisodes).ToList();
        }
    }
}

/*
 * Selects the photos of an episode whose person list contains the given actor id, returning null
 * when the episode has no photo list and throwing when the episode itself is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using Common.SharedObject.ESeries;

namespace Common.Core.Activities.Builders
{
    public class EpisodeRolePhotosProvider : IEpisodeRolePhotosProvider
    {
        public List<Photo> GetPhotos(Episode episode, string actorId)
        {
            if (episode == null)
                throw new ArgumentNullException(nameof(episode));

            var photos = episode.Photos;
            if (photos == null)
                return null;

            return photos.Where(a => a.Persons.Any(b => b == actorId)).Cast<Photo>().ToList();
        }
    }
}

/*
 * Copies sample movies into new Cinema objects that keep only Id, Name, Link, Photo and
 * ReleaseDate. Null movies and movies without a link are dropped. Duplicates by Link keep the
 * first, and a missing photo becomes ImagesResources.MoviePosterEmpty. The input objects are never
 * modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Resources;
using Common.SharedObject.Cinemas;
using Evrifen.Service.Utilities;
using MoreLinq;

namespace Common.Core.Users.Tags
{
    public class TagSamplesFormator : ITagSamplesFormator
    {
        public List<Cinema> GetList(ICollection<Cinema> input)
        {
            if (input == null)
                throw new ArgumentNullException("input");

            return input.Where(a => a != null && !a.Link.IsNullOrEmpty())
                .DistinctBy(a => a.Link)
                .Select(a => new Cinema
                {
                    Id = a.Id,
                    Name = a.Name,
                    Link = a.Link,
                    Photo = !a.Photo.IsNullOrEmpty() ? a.Photo : ImagesResources.MoviePosterEmpty,
                    ReleaseDate = a.ReleaseDate
                })
                .ToList();
        }
    }
}

/*
 * Returns up to count photos in random order by sorting on a fresh Guid per item; a null list
 * gives an empty list.
 */
using Common.SharedObject;
using Evrifen.Service.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Core.Activities
{
	public class PhotosRandomProvider : IPhotosRandomProvider
	{
		public List<Photo> GetPhotos(ICollection<PhotoWithPersons> list, int count )
		{
			if(list == null) { return new List<Photo>(); }

			return list.OrderBy(x => Guid.NewGuid()).Take(count).Cast<Photo>().ToList();
		}
	}
}

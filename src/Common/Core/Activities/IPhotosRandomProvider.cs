/*
 * Contract returning a list of plain photos drawn from a collection of photos with persons, with a
 * requested count as the second argument.
 */
using Common.SharedObject;
using System.Collections.Generic;

namespace Common.Core.Activities
{
	public interface IPhotosRandomProvider
		{
			List<Photo> GetPhotos	(ICollection<PhotoWithPersons> list, int count);
		}
	}

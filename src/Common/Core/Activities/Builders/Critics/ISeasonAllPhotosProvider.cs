/*
 * Contract returning, for one Season, a list of photos that each carry their persons; how the
 * photos are gathered is left to implementations.
 */
using Common.SharedObject;
using Common.SharedObject.ESeries;
using System.Collections.Generic;

namespace Common.Core.Activities.Builders.Critics
{
	public interface ISeasonAllPhotosProvider
	{
		List<PhotoWithPersons> GetPhotos	(Season season);
	}
}

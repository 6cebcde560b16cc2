/*
 * Contract returning plain photos (without persons) for one actor, given by id, within a single
 * episode.
 */
using Common.SharedObject;
using Common.SharedObject.ESeries;
using System.Collections.Generic;

namespace Common.Core.Activities.Builders
{

	public interface IEpisodeRolePhotosProvider
		{
			List<Photo> GetPhotos	(Episode episode, string actorId);
		}
	}

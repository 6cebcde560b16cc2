/*
 * Builds an Episode for a link, stamped with a newly generated ObjectId string and the local
 * current time.
 */
using System;
using Evrifen.Service.Utilities;
using MongoDB.Bson;

namespace Common.SharedObject.ESeries
{
	public class EpisodeFactory : IEpisodeFactory
	{
		public Episode CreatEpisode(string link)
		{
			return new Episode {Id = ObjectId.GenerateNewId().ToString(), Link = link, CreationDate = DateTime.Now};
		}
	}
}

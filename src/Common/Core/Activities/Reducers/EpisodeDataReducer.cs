/*
 * Builds a slimmed Episode with id, name, position and at most its first photo; null Photos stays
 * null.
 */
using Common.SharedObject.ESeries;
using System.Linq;

namespace Common.Core.Activities.Reducers
{
	public class EpisodeDataReducer : IEpisodeDataReducer
	{
		public Episode GetEpisode(Episode episode)
		{
			return new Episode
			{
				Id = episode.Id,
				Name = episode.Name,
				Position = episode.Position,
				Photos = episode.Photos?.Take(1).ToList()
			};
		}
	}
}

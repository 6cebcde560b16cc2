/*
 * Contract recording a critic by noter on one episode, located by film, season and episode ids;
 * criticId is nullable, so a call may omit it.
 */
using Common.SharedObject;
using System;

namespace Common.Core.Critics
{
	public interface IEpisodeCriticHandler
    {
		EvaluatedItem CriticFilm(string noter, string filmId, string seasonId, string episodeId, Guid? criticId, double value, string comment);
	}
}

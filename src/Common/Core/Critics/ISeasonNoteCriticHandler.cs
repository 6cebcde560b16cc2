/*
 * Contract recording a critic by noter on one season of a film, located by film and season ids;
 * criticId is nullable.
 */
using Common.SharedObject;
using System;

namespace Common.Core.Critics
{
	public interface ISeasonNoteCriticHandler
	{
		EvaluatedItem CriticFilm(string noter, string filmId, string seasonId, Guid? criticId, double value, string comment);
	}
}

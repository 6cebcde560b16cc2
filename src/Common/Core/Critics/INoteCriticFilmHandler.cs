/*
 * Contract recording a critic by noter on a film id; elementId is nullable, unlike in the film
 * critics builder.
 */
using Common.SharedObject;
using System;

namespace Common.Core.Critics
{
	public interface INoteCriticFilmHandler
	{
		EvaluatedItem CriticFilm(string noter, string filmId, Guid? elementId, double value, string comment);
	}
}

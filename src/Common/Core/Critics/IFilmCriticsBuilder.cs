/*
 * Contract building an EvaluatedItem for an IFilmCriticable item from noter, element id, value and
 * comment; here the element id is a required Guid.
 */
using Common.SharedObject;
using Common.Updaters.Notes;
using System;

namespace Common.Core.Critics
{
	public interface IFilmCriticsBuilder
	{
		EvaluatedItem Build(IFilmCriticable item, string noter, Guid elementId, double value, string comment);
	}
}

/*
 * Contract building the user-side ElementBaseLiked record for an IUserFilmCriticable item;
 * elementId is nullable here.
 */
using Common.SharedObject.Conversations;
using Common.Updaters.Notes;
using System;

namespace Common.Core.Critics
{
	public interface IUserCriticsBuilder
	{
		ElementBaseLiked Build(IUserFilmCriticable item, string noter, Guid? elementId, double value, string comment);
	}
}

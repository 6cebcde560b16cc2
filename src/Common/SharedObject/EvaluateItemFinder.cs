/*
 * Searches one movie for an EvaluatedItem by Guid, either among the items of its local critics'
 * evaluate elements or among its actors' evaluation items. Each search flattens the nested lists
 * and returns the first item whose id matches. It returns null when nothing matches or when any
 * collection along the way is null.
 */
using System;
using System.Linq;
using Common.SharedObject.Cinemas;

namespace Common.SharedObject
{
	public class EvaluateItemFinder : IEvaluateItemFinder
	{
		private readonly Cinema _movie;

		public EvaluateItemFinder(Cinema movie)
		{
			// A null movie fails here at construction, so the two lookups never have to check
			// _movie itself.
			if (movie == null)
				throw new ArgumentNullException("movie");

			_movie = movie;
		}

		public EvaluatedItem FindCategory(Guid evaluateId)
		{
			return _movie.LocalCritics?.EvaluateElements?
				.Where(a => a?.Items != null)
				.SelectMany(a => a.Items)
				.FirstOrDefault(a => a != null && a.Id == evaluateId);
		}

		public EvaluatedItem FindRole(Guid evaluateId)
		{
			return _movie.Actors?
				.Where(a => a?.EvaluateElement?.Items != null)
				.SelectMany(a => a.EvaluateElement.Items)
				.FirstOrDefault(a => a != null && a.Id == evaluateId);
		}
	}
}

/*
 * Adds or updates one critic entry on a criticable item, keyed by element id. It uses a factory
 * resolved from the shared Unity container and returns the matching entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using Common.Updaters.Notes;
using Unity;

namespace Common.Core.Critics
{
    public class FilmCriticsBuilder : IFilmCriticsBuilder
    {
        protected readonly IEvaluateItemFactory EvaluateItemFactory;

        public FilmCriticsBuilder()
        {
            EvaluateItemFactory = Containers.UnityContainerCommon.GetContainer().Resolve<IEvaluateItemFactory>();
        }

        public EvaluatedItem Build(IFilmCriticable item, string noter, Guid elementId, double value, string comment)
        {
            if (item.Critics == null)
                item.Critics = new List<EvaluatedItem>();

            var evaluatedItem = item.Critics.Find(a => a.Id == elementId) ?? EvaluateItemFactory.Create(elementId, value, noter, comment);
            // These are overwritten even on a reused entry, so a repeat call with the same id
            // replaces the earlier note and comment.
            evaluatedItem.Note = value;
            evaluatedItem.Comment = comment;

            // The entry is appended only when no critic already has this id, so the list never
            // gains a duplicate id here.
            if (item.Critics.All(a => a.Id != elementId))
                item.Critics.Add(evaluatedItem);

            return evaluatedItem;
        }
    }
}

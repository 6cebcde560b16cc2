/*
 * Chooses one critic from a list by priority. The first General item wins, else the first item
 * with a non-empty comment, else a Category note chosen by type preference, else the first item.
 * An empty list yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Critics.Models;
using Common.SharedObject;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.Critics.Builders
{
    public class PrincipalCriticFinder : IPrincipalCriticFinder
    {
        private readonly ICategoryEvaluatedElementFinder _categoryEvaluatedElementFinder;
        public PrincipalCriticFinder()
        {
            this._categoryEvaluatedElementFinder = UnityContainerCommon.GetContainer().Resolve<ICategoryEvaluatedElementFinder>();
        }
        public CriticItemResponse Find(List<CriticItemResponse> items)
        {
            // Every item needs a non-null Critic, because the comment checks below read
            // Critic.Comment.
            if (items == null) throw new ArgumentNullException(nameof(items));
            if (items.Any(a => a.Type == CriticItemType.General))
            {
                return items.FirstOrDefault(a => a.Type == CriticItemType.General);
            }

            if (items.Any(a => ! a.Critic.Comment.IsNullOrEmpty()))
            {
                return items.FirstOrDefault(a => !a.Critic.Comment.IsNullOrEmpty());
            }

            if (items.Any(a => a.Type == CriticItemType.Category))
            {
                // Scenario, Comedy, ActionEffect and Romance are preferred in that order, then all
                // other types. Every Category item's Critic must be an EvaluatedItemFilm, or Cast
                // throws.
                var itemResult = this._categoryEvaluatedElementFinder.Find(
                    items.Where(a => a.Type == CriticItemType.Category).Select(a => a.Critic).Cast<EvaluatedItemFilm>().ToList(),
                    new[] { EvaluateElementType.Scenario, EvaluateElementType.Comedy, EvaluateElementType.ActionEffect, EvaluateElementType.Romance });
                // The chosen film item is mapped back to its wrapping response by Id.
                return items.FirstOrDefault(a => a.Critic.Id == itemResult.Id);
            }

            return items.FirstOrDefault();
        }
    }
}
